/*
 * Drives the game screen through taps and simulated time: the high-score rocket offer paid for
 * with coins or with an ad, the offer panel sinking and closing, the unlock tip, the rising HP tag
 * and the shot pointer's sizing. Offer sets a high score of 120, which the first case shows is
 * needed for the panel to appear.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Launched
{
    /// <summary>Opens the game with a high score of 120 and the given coins.</summary>
    static HighScoreRocket Offer(int coins)
    {
        GameData.MaxScore = 120;
        GameData.Coin = coins;
        Play();
        return Find<HighScoreRocket>("HighScoreRocket");
    }

    /// <summary>
    /// Reads the local height of the object named Rocket, used to see how far the launch has flown.
    /// </summary>
    static float RocketY => GameObject.Find("Rocket").transform.localPosition.y;

    [Fact]
    public void GameStartsAtRowOneAndOffersOnlyAHighScoreAboveOne()
    {
        GameData.MaxScore = 1;
        Play();
        Assert.Equal(1, GameControl.Instance.passRow);
        Assert.Null(GameObject.Find("HighScoreRocket"));
    }

    [Fact]
    public void CoinsLaunchTheRocketToTheHighScoreFromTwentyUp()
    {
        HighScoreRocket panel = Offer(19);
        Assert.Equal("Whether to start the game from 120.", Find<Text>("InfoText").text);
        // With 19 coins the tap neither launches nor charges; the panel stays enabled.
        Tap("HighScoreRocket", "Coin");
        Assert.True(panel.enabled);
        Assert.Equal(19, GameData.Coin);

        GameData.Coin = 50;
        // While shooting is set, even 50 coins buy nothing.
        GameControl.Instance.shooting = true;
        Tap("HighScoreRocket", "Coin");
        Assert.Equal(50, GameData.Coin);
        GameControl.Instance.shooting = false;

        // Paying 20 leaves 30 coins, jumps passRow to 120, and after 3 seconds the rocket stands
        // at y 1280.
        Tap("HighScoreRocket", "Coin");
        Player.Run(3);
        Assert.Equal(30, GameData.Coin);
        Assert.Equal(120, GameControl.Instance.passRow);
        Assert.Equal(1280, RocketY);
    }

    [Fact]
    public void AnAdLaunchesTheRocketForFreeUnlessClosedEarly()
    {
        HighScoreRocket panel = Offer(50);
        Tap("HighScoreRocket", "AD");
        Assert.Contains("AD: playing a rewarded video", output.ToString());
        // Closing the ad early gives no reward: after 2 seconds the row is still 1 and the panel
        // is enabled again.
        Tap("SDK", "CloseAd");
        Player.Run(2);
        Assert.True(panel.enabled);
        Assert.Equal(1, GameControl.Instance.passRow);

        Tap("HighScoreRocket", "AD");
        Player.Run(2);
        Assert.Equal(120, GameControl.Instance.passRow);
        Assert.Equal(50, GameData.Coin);
        Assert.True(RocketY > 0);
    }

    [Fact]
    public void WithNoAdTheToastSaysSoAndThePanelTurnsBackOn()
    {
        HighScoreRocket panel = Offer(50);
        // Removing AdNetwork from the SDK object leaves no ad, so the tap must show the "No ADS!"
        // toast and re-enable the panel.
        Object.DestroyImmediate(Find<AdNetwork>("SDK"));
        Tap("HighScoreRocket", "AD");
        Assert.Contains("Toast: No ADS!", output.ToString());
        Assert.True(panel.enabled);
        Assert.Equal(1, GameControl.Instance.passRow);
    }

    [Fact]
    public void MoveDownSinksAndFadesThePanelAndClosesItOnTheFourth()
    {
        HighScoreRocket panel = Offer(0);
        for (int i = 1; i <= 3; i++)
        {
            HighScoreRocket.MoveDown();
            Player.Run(1);
            // Each call sinks the panel 100 and fades it 0.3 within a second: after the third, y
            // is -300 and alpha 0.1.
            Assert.Equal(-100 * i, panel.transform.localPosition.y, 0.01);
            Assert.Equal(1 - 0.3 * i, panel.CG.alpha, 0.01);
        }
        HighScoreRocket.MoveDown();
        // The fourth call stops the panel catching input at once, and after a second the panel is
        // gone; the check uses Object's == with null.
        Assert.False(panel.CG.blocksRaycasts);
        Player.Run(1);
        Assert.True(panel == null);
    }

    [Fact]
    public void MoveDownAfterTheLaunchFadesAndCloses()
    {
        HighScoreRocket panel = Offer(50);
        // The launch has just begun, and a MoveDown still closes the panel within a second.
        Tap("HighScoreRocket", "Coin");
        HighScoreRocket.MoveDown();
        Player.Run(1);
        Assert.True(panel == null);
    }

    [Fact]
    public void TheUnlockTipShowsOnceAndFliesAway()
    {
        Play();
        UnlockRocketTip.ShowTip(new Vector3(10, 20));
        GameObject tip = GameObject.Find("UnlockRocketTip(Clone)");
        Assert.Equal(GameControl.Instance.boxContent, tip.transform.parent);
        Assert.Equal(20, tip.transform.localPosition.y);
        UnlockRocketTip.ShowTip(Vector3.one);
        // A second ShowTip adds nothing, leaving boxContent with one child.
        Assert.Single(GameControl.Instance.boxContent);
        UnlockRocketTip.HideTip();
        // After HideTip the tip still exists at 2 seconds and is destroyed by 3.5.
        Player.Run(2);
        Assert.True(tip != null);
        Player.Run(1.5f);
        Assert.True(tip == null);
    }

    [Fact]
    public void TheHPTagRisesFadesAndIsDestroyed()
    {
        Play();
        HPTag tag = HPTag.Create(Color.white, "-3");
        tag.SetLocalPosition(GameControl.Instance.boxContent, new Vector3(0, 50));
        Assert.Equal("-3", tag.numText.text);
        // Placed at y 50, the tag must be above 70 after half a second and destroyed by 0.7
        // seconds.
        Player.Run(0.5f);
        Assert.True(tag.transform.localPosition.y > 70);
        Player.Run(0.2f);
        Assert.True(tag == null);
    }

    [Fact]
    public void TheShotPointerScalesWithStrength()
    {
        Play();
        ShotPointer pointer = Find<ShotPointer>("ShotPointer");
        // Strength 0.5 is expected to give a cell width of 20.5 and a vertical spacing of 30.55.
        pointer.Set(0.5f);
        Assert.Equal(20.5f, pointer.gridLayoutGroup.cellSize.x);
        Assert.Equal(30.55f, pointer.gridLayoutGroup.spacing.y, 0.001);
    }
}
