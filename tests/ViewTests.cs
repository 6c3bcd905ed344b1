/*
 * Checks MyCanvas navigation, with the history kept newest first and only the current screen
 * built, then the main menu's buttons, the fading cover shown on going back, and the tutorial
 * hand's looping slide.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ViewTests : Launched
{
    [Fact]
    public void LaunchOpensTheMainMenuReleasesTheBlockerAndSendsTheLaunchEvent()
    {
        Launch();
        Assert.IsType<MainMenuView>(MyCanvas.Main.CurrentView);
        Assert.False(Find<CanvasGroup>("Protect").blocksRaycasts);
        Assert.Contains("GA: event JRYX", output.ToString());
    }

    [Fact]
    public void NavigationKeepsHistoryAndViewsInStep()
    {
        Launch();
        MyCanvas canvas = MyCanvas.Main;
        canvas.IntoView(View<HowToPlayView>.Info);
        canvas.IntoView(View<GameView>.Info);
        Assert.Equal(new[] { View<GameView>.Info, View<HowToPlayView>.Info, View<MainMenuView>.Info }, canvas.History);
        // Opening GameView destroyed the HowToPlay view beneath it, though HowToPlay stays in the
        // history.
        Assert.True(canvas.Views[1] == null);

        // Returning rebuilds the screen that IntoView closed.
        canvas.ReturnLastView();
        Assert.IsType<HowToPlayView>(canvas.CurrentView);
        Assert.Equal(2, canvas.Views.Count);

        BaseView before = canvas.CurrentView;
        canvas.RefreshCurrentView();
        // Refresh destroys the current view and builds a new one of the same type.
        Assert.True(before == null);
        Assert.IsType<HowToPlayView>(canvas.CurrentView);

        canvas.IntoView(View<GameView>.Info);
        canvas.ReturnTo(View<MainMenuView>.Info);
        Assert.Equal(new[] { View<MainMenuView>.Info }, canvas.History);
        Assert.IsType<MainMenuView>(canvas.Views.Single());

        canvas.IntoView(View<GameView>.Info);
        canvas.ReturnTo(View<HowToPlayView>.Info);
        // HowToPlay is not in the history, so ReturnTo leaves both entries in place.
        Assert.Equal(2, canvas.History.Count);

        canvas.IntoView(View<HowToPlayView>.Info);
        canvas.ReturnRoot();
        Assert.Equal(new[] { View<MainMenuView>.Info }, canvas.History);
        Assert.IsType<MainMenuView>(canvas.Views.Single());

        canvas.RemoveCurrentView();
        // Removing the root view leaves both the history and the views empty.
        Assert.Empty(canvas.History);
        Assert.Empty(canvas.Views);
    }

    [Fact]
    public void MainMenuOpensTheGameAndTheRulesAndBackFadesHome()
    {
        Launch();
        Tap("MainMenuView(Clone)", "Play");
        Assert.IsType<GameView>(MyCanvas.Main.CurrentView);
        Assert.True(View<GameView>.Current == MyCanvas.Main.CurrentView);

        Tap("GameView(Clone)", "ReturnLastView");
        CanvasGroup cover = Find<CanvasGroup>("Cover");
        // Going back first raises the cover to block input while GameView stays current; after a
        // second the main menu is current and the cover is clear.
        Assert.True(cover.blocksRaycasts);
        Assert.IsType<GameView>(MyCanvas.Main.CurrentView);
        Player.Run(1);
        Assert.IsType<MainMenuView>(MyCanvas.Main.CurrentView);
        Assert.False(cover.blocksRaycasts);
        Assert.Equal(0, cover.alpha);

        Tap("MainMenuView(Clone)", "HowToPlay");
        Assert.IsType<HowToPlayView>(MyCanvas.Main.CurrentView);
        Tap("HowToPlayView(Clone)", "ReturnLastView");
        Player.Run(1);
        Assert.IsType<MainMenuView>(MyCanvas.Main.CurrentView);
        // Back from the rules, only the main menu is left in the history.
        Assert.Single(MyCanvas.Main.History);
    }

    [Fact]
    public void TheHandSlidesRightAndRestarts()
    {
        Launch();
        Tap("MainMenuView(Clone)", "HowToPlay");
        Transform hand = GameObject.Find("Hand").transform;
        Player.Run(0.75f);
        // The hand is near x 100 at 0.75 seconds and back near 33 at 1.75, so its slide restarts;
        // both checks allow 5 either way.
        Assert.Equal(100, hand.localPosition.x, 5.0);
        Player.Run(1f);
        Assert.Equal(33, hand.localPosition.x, 5.0);
    }
}
