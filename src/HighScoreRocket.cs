/*
 * A single on-screen offer that lets the player pay 20 coins or watch a reward ad to jump to a
 * high score. Awake records the static Instance and hides the panel, and Open shows it with a
 * formatted score message. Each MoveDown call slides and fades it, and the fourth call closes it.
 * A purchase disables the component, plays the rocket animation and calls
 * GameControl.Instance.ToHighScore.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HighScoreRocket : MonoBehaviour
{
    private static HighScoreRocket Instance;
    public CanvasGroup CG;
    public GameObject rocket;
    public Image rocketFlame;
    public Text infoText;
    private float startY;
    private int moveDownCount;

    void Awake()
    {
        Instance = this;
        startY = transform.localPosition.y;
        gameObject.SetActive(false);
    }

    public static void Open(int score)
    {
        Instance.gameObject.SetActive(true);
        Instance.infoText.text = string.Format(LanguageManager.Get("Whether to start the game from {0}."), score);
    }

    public static void Close()
    {
        Destroy(Instance.gameObject);
    }

    public static void MoveDown()
    {
        if (Instance)
        {
            if (Instance.enabled)
            {
                // Each call sets the target 100 more below startY and the alpha 0.3 lower. After
                // three calls the panel sits 300 down at alpha 0.1. The fourth call clamps alpha
                // to 0 and closes the panel when that fade ends.
                Instance.moveDownCount++;
                // Killing the running tweens first stops an earlier slide or fade from fighting
                // the new targets.
                Instance.transform.DOKill();
                Instance.transform.DOLocalMoveY(Instance.startY - 100 * Instance.moveDownCount, 0.5f);
                Instance.CG.DOKill();
                Instance.CG.DOFade(Mathf.Clamp01(1f - 0.3f * Instance.moveDownCount), 0.5f)
                    .OnComplete(() =>
                    {
                        if (Instance.moveDownCount > 3)
                        {
                            Close();
                        }
                    });
                if (Instance.moveDownCount > 3)
                {
                    // Switched off at once so the fading panel takes no taps during its last half
                    // second.
                    Instance.CG.blocksRaycasts = false;
                }
            }
            else
            {
                // A disabled component means a purchase has started or an ad is open, so the panel
                // only fades out and closes instead of sliding.
                Instance.CG.DOFade(0f, 0.5f)
                .OnComplete(() => Close());
            }
        }
    }

    public void Coin()
    {
        // Taps are ignored while a shot is in progress or once the component is disabled.
        if (GameControl.Instance.shooting)
        {
            return;
        }
        if (!enabled)
        {
            return;
        }
        if (GameData.Coin >= 20)
        {
            GameData.Coin -= 20;
            RocketToHighScore();
            View<GameView>.Current.Refresh();
        }
    }

    public void AD()
    {
        if (GameControl.Instance.shooting)
        {
            return;
        }
        if (!enabled)
        {
            return;
        }
        // Blocks repeat taps while the ad runs; the no-ad result, or an ad closed without its
        // reward, turns it back on.
        enabled = false;
        CallbackInfo c = new CallbackInfo();
        c.Add(TJAD.Result.发放奖励, () => RocketToHighScore());
        c.Add(TJAD.Result.没有广告, () =>
        {
            enabled = true;
            TJAPP.ShowMessage("No ADS!");
        });
        c.Add(TJAD.Result.关闭广告, () => enabled = true);
        MyAD.ShowReward(c);
    }

    private void RocketToHighScore()
    {
        // Disabling blocks further purchases and sends MoveDown to the plain fade-out path. Alpha
        // is reset to 1 in case earlier MoveDown calls had faded the panel.
        enabled = false;
        Instance.CG.DOKill();
        Instance.CG.alpha = 1f;
        StartCoroutine(DoAnimation());
    }

    private IEnumerator DoAnimation()
    {
        rocketFlame.transform.DOScaleY(2.5f, 0.5f);
        yield return new WaitForSeconds(0.5f);
        rocket.transform.DOLocalMoveY(1280, 2.4f);
        // The infinite yoyo loop keeps the flame flickering until the object is destroyed.
        rocketFlame.DOColor(new Color(1f, 1f, 1f, 0f), 0.05f).SetLoops(-1, LoopType.Yoyo);
        GameControl.Instance.ToHighScore();
    }
}
