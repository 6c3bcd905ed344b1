/*
 * Flips the saved sound switch on click and swaps the icon sprite to match it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundSwitchButton : MonoBehaviour
{
    public Image icon;

    // Start is called before the first frame update
    void Start()
    {
        Refresh();
    }

    /// <summary>
    /// Runs at Start and after each click, so the icon follows the stored state.
    /// </summary>
    void Refresh()
    {
        if (SoundManager.SoundState)
        {
            icon.overrideSprite = SpriteManager.Load("Ballz/02 #4026");
        }
        else
        {
            icon.overrideSprite = SpriteManager.Load("Ballz/04 #4047");
        }
    }

    public void OnClick()
    {
        SoundManager.SoundState = !SoundManager.SoundState;
        Refresh();
    }
}
