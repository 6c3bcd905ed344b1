/*
 * Shows a rocket unlock tip once and animates it away. ShowTip spawns the prefab only on the first
 * call, checked by a saved flag, and then positions Instance, which Awake assigns. HideTip starts
 * a fade-and-launch animation that destroys the tip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 解锁火箭提示
/// </summary>
public class UnlockRocketTip : MonoBehaviour
{
    public CanvasGroup bgCG;

    public GameObject rocket;
    public Image rocketFlame;

    static UnlockRocketTip Instance;

    private void Awake()
    {
        Instance = this;
    }

    void FadeOut()
    {
        // Disabling first means a second call returns early instead of fading again.
        if (!enabled) return;
        enabled = false;

        CanvasGroup CG = gameObject.AddComponent<CanvasGroup>();

        CG.DOFade(0, 1.2f).OnComplete(() =>
        {
            Destroy(gameObject);
        });
    }

    static bool UnlockRocket
    {
        get
        {
            // Stored as bool text, and a missing key reads as false.
            return bool.Parse(PlayerPrefs.GetString("UnlockRocket", bool.FalseString));
        }

        set
        {
            PlayerPrefs.SetString("UnlockRocket", value.ToString());
        }
    }

    public static void ShowTip(Vector3 pos)
    {
        if (!UnlockRocket)
        {
            UnlockRocket = true;

            PrefabManager.New("UnlockRocketTip");
            Instance.transform.SetParent(GameControl.Instance.boxContent.transform, false);
            Instance.transform.localPosition = pos;
        }


        // Runs on every call, so an existing tip is raised above its siblings.
        if (Instance)
        {
            Instance.transform.SetAsLastSibling();
        }


    }

    public static void HideTip()
    {
        if (Instance)
        {
            Instance.StartCoroutine(Instance.DoAnimation());
        }


    }

    IEnumerator DoAnimation()
    {
        bgCG.DOFade(0, 1.2f);

        rocketFlame.transform.DOScaleY(2.5f, 0.5f);

        // The rocket lifts off only after the flame has stretched for half a second. It then rises
        // to 1280, the object is destroyed on arrival, and the flame keeps flickering.
        yield return new WaitForSeconds(0.5f);

        rocket.transform.DOLocalMoveY(1280f, 2.4f).OnComplete(() =>
        {
            Destroy(gameObject);
        });

        rocketFlame.DOColor(new Color(1, 1, 1, 0f), 0.05f).SetLoops(-1, LoopType.Yoyo);


    }
}
