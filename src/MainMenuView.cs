using UnityEngine;

/// <summary>
/// 主菜单
/// </summary>
public class MainMenuView : View<MainMenuView>
{
    public void Play()
    {
        MyCanvas.Main.IntoView(View<GameView>.Info);
    }

    public void HowToPlay()
    {
        MyCanvas.Main.IntoView(View<HowToPlayView>.Info);
    }
}
