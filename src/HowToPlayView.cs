using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 规则页
/// </summary>
public class HowToPlayView : View<HowToPlayView>
{

    public Transform hand;
    // Start is called before the first frame update
    void Start()
    {
        base.Start();

        // Restart loop: the hand snaps back to its start and slides 200 units right every 1.5
        // seconds.
        hand.DOLocalMoveX(hand.transform.localPosition.x+200, 1.5f).SetLoops(-1);
    }

}
