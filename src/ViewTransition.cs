using System;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 转场遮罩
/// </summary>
public class ViewTransition : MonoBehaviour
{
    static ViewTransition Instance;
    public CanvasGroup cover;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Fades the cover in, runs action once covered, and fades it out; taps are blocked meanwhile.
    /// </summary>
    public static void Fade(Action action)
    {
        CanvasGroup cover = Instance.cover;
        cover.blocksRaycasts = true;
        cover.DOFade(1f, 0.2f).OnComplete(() =>
        {
            action();
            cover.DOFade(0f, 0.2f).OnComplete(() => cover.blocksRaycasts = false);
        });
    }
}
