using UnityEngine;

/// <summary>
/// 全屏防点击遮罩
/// </summary>
public class ProtectImage : MonoBehaviour
{
    static ProtectImage Instance;
    static int count;
    static bool dim;
    public CanvasGroup CG;

    void Awake()
    {
        Instance = this;
        Refresh();
    }

    /// <summary>
    /// Blocks taps until the matching Sub; true also dims the screen.
    /// </summary>
    public static void Add(bool dark)
    {
        count++;
        dim = dark;
        Refresh();
    }

    public static void Sub()
    {
        count--;
        Refresh();
    }

    /// <summary>
    /// Count and dimming are static, so an Add made before this Awake still takes effect.
    /// </summary>
    static void Refresh()
    {
        if (Instance)
        {
            Instance.CG.blocksRaycasts = count > 0;
            Instance.CG.alpha = count > 0 && dim ? 0.5f : 0f;
        }
    }
}
