/*
 * Base class for screen views. ReturnLastView and Remove hand navigation to MyCanvas.Main, while
 * Show, Hide and Refresh are empty hooks for subclasses to override.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BaseView : MonoBehaviour
{
    static System.Action cx;

    protected void Awake()
    {

    }

    public virtual void ReturnLastView()
    {
        // The view is popped inside the fade callback, so the switch happens during the
        // transition.
        ViewTransition.Fade(() =>
        {
            MyCanvas.Main.ReturnLastView(1);
        });
    }

    public virtual void Remove()
    {
        MyCanvas.Main.RemoveCurrentView();
    }


    public virtual void Show()
    {

    }

    public virtual void Hide()
    {

    }

    /// <summary>
    /// 被打断时刷新
    /// </summary>
    public virtual void Refresh()
    {

    }


}
