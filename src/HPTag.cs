/*
 * A floating text label: Create gets an HPTag object from PrefabManager.New and sets its colour
 * and text, and on Start the text fades in then out while the label rises 30 units, after which it
 * destroys itself.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class HPTag : MonoBehaviour
{

    public Text numText;

	// Use this for initialization
	void Start ()
	{
	    Sequence s = DOTween.Sequence();
	    s.Append(numText.DOFade(1f, 0.3f))
	        .Append(numText.DOFade(0f, 0.3f));
	    // Both the move and the fade sequence last 0.6 seconds, so the object is destroyed just as
	    // the fade ends.
	    transform.DOLocalMoveY(transform.localPosition.y + 30f, 0.6f)
	        .OnComplete(() => Destroy(gameObject));
	}

    public void SetContent(Color c, string s)
    {
        numText.color = c;
        numText.text = s;
    }

    public void SetLocalPosition(Transform par, Vector3 pos)
    {
        if (par != null)
        {
            transform.SetParent(par, false);
        }
        transform.localPosition = pos;
    }

    public static HPTag Create(Color c, string s)
    {
        HPTag hpTag = PrefabManager.New("HPTag").GetComponent<HPTag>();
        hpTag.SetContent(c, s);
        return hpTag;
    } 
}
