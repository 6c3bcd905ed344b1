/*
 * Checks the service wrappers against the SDK object that the launch builds: timers tied to an
 * owner, a clock that leaves out background time, ads with their callbacks, app messages and store
 * links, the Android data bridge, and analytics that keep working past a provider that throws.
 * Results are read from the console output captured by the Launched base.
 */
using System;
using Object = UnityEngine.Object;
using UnityEngine;
using Xunit;

public class ServiceTests : Launched
{
    [Fact]
    public void TimersWaitRepeatAndStopWithTheirObject()
    {
        Launch();
        int shared = 0, owned = 0, fallback = 0;
        // The counts fit a first call after the delay and then one every interval: delay 1 fires
        // at 1.0, 1.5 and 2.0, giving 0 by 0.9 seconds and 3 by 2.0; delay 0 fires at 0 and 0.5 by
        // 0.9, and five times by 2.0.
        MyTimer.Do(() => shared++, 1, 0.5f);
        MonoBehaviour owner = Find<MainMenuView>("MainMenuView(Clone)");
        MyTimer.Do(owner, () => owned++, 0, 0.5f);
        // A null owner is expected to run like the shared timer.
        MyTimer.Do(null, () => fallback++, 0, 0.5f);
        Player.Run(0.9f);
        Assert.Equal(0, shared);
        Assert.Equal(2, owned);
        Player.Run(1.1f);
        Assert.Equal(3, shared);
        Assert.Equal(5, fallback);
        // After the owner is destroyed its timer stops, and owned stays at 5 through another
        // second.
        Object.Destroy(owner.gameObject);
        Player.Run(1);
        Assert.Equal(5, owned);
    }

    [Fact]
    public void TimePointLeavesOutPausedTime()
    {
        Launch();
        float start = MyTimer.TimePoint;
        Player.Run(2);
        // Sixty paused seconds must not count: TimePoint grows by the 3 seconds of frames, within
        // the frame rounding allowed by 0.05.
        Player.Pause(60);
        Player.Run(1);
        Assert.Equal(start + 3, MyTimer.TimePoint, 0.05);
    }

    [Fact]
    public void AdsGoToTheProviderOrReportNoAd()
    {
        Launch();
        Assert.True(MyAD.RewardReady());
        MyAD.ShowBanner(true);
        MyAD.ShowBanner(false);
        string rewarded = null;
        CallbackInfo cbi = new CallbackInfo();
        cbi.Add(TJAD.Result.发放奖励, () => rewarded += "a");
        cbi.Add(TJAD.Result.发放奖励, () => rewarded += "b");
        // Both callbacks added for the same result run in the order added, and only after about a
        // second of frames, not during the call.
        MyAD.ShowInsert(cbi);
        Assert.Null(rewarded);
        Player.Run(1.1f);
        Assert.Equal("ab", rewarded);
        Assert.Contains("AD: banner shown", output.ToString());
        Assert.Contains("AD: banner removed", output.ToString());

        Object.DestroyImmediate(Find<AdNetwork>("SDK"));
        bool none = false;
        CallbackInfo noAd = new CallbackInfo();
        noAd.Add(TJAD.Result.没有广告, () => none = true);
        // With AdNetwork removed, the no-ad callback runs during the call itself, and ShowReward
        // with a null argument must not throw.
        MyAD.ShowInsert(noAd);
        Assert.True(none);
        Assert.False(MyAD.RewardReady());
        MyAD.ShowReward(null);
    }

    [Fact]
    public void TJAPPShowsMessagesReviewsAndLinksToTheStore()
    {
        Launch();
        TJAPP.ShowMessage("hi");
        TJAPP.ReviewApp();
        Assert.Contains("Toast: hi", output.ToString());
        Assert.Contains("Review the app in com.android.vending", output.ToString());
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.ballgame", TJAPP.AppUrl);
        // AppUrl depends on Application.platform, which is set back to Android so later cases see
        // the launch value.
        Application.platform = RuntimePlatform.IPhonePlayer;
        Assert.Equal("https://itunes.apple.com/app/id1234567890", TJAPP.AppUrl);
        Application.platform = RuntimePlatform.Android;
    }

    [Fact]
    public void TheAndroidBridgeReachesTheJavaSide()
    {
        Launch();
        TJAndroid.SaveData("name", "ann");
        TJAndroid.SaveData("level", 3);
        TJAndroid.SaveData("speed", 1.5f);
        TJAndroid.SaveData("vip", true);
        Assert.Equal("ann", TJAndroid.LoadDataString("name"));
        Assert.Equal(3, TJAndroid.LoadDataInt("level"));
        Assert.Equal(1.5f, TJAndroid.LoadDataFloat("speed"));
        Assert.True(TJAndroid.LoadDataBoolean("vip"));
        // The channel read here matches TJGA.ChannelId checked in the analytics case.
        Assert.Equal("example", TJAndroid.GetMetaID("CHANNEL"));
        TJAndroid.NativeShare("shot.png");
        TJAndroid.QuitDialog();
        Assert.Contains("Share shot.png", output.ToString());
        Assert.Contains("Quit dialog", output.ToString());
    }

    /// <summary>
    /// An analytics provider whose every call throws.
    /// </summary>
    class Failing : TJComponent, TJGAInterface
    {
        public void Event(TJGAParam param) => throw new InvalidOperationException("down");
        public void PageBegin(TJGAParam param) => throw new InvalidOperationException("down");
        public void PageEnd(TJGAParam param) => throw new InvalidOperationException("down");
    }

    [Fact]
    public void AnalyticsReachEveryProviderPastOneThatThrows()
    {
        // Inside Load, Awake waits until the build is done, so Analytics can be removed and added
        // again after Failing, which puts Failing ahead of it; the exception must be logged and
        // Analytics must still get each call.
        Player.Load(() =>
        {
            Program.Build();
            GameObject sdk = GameObject.Find("SDK");
            Object.DestroyImmediate(sdk.GetComponent<Analytics>());
            sdk.AddComponent<Failing>();
            sdk.AddComponent<Analytics>();
        });
        Player.Run(1);
        TJGA.Event("win");
        TJGA.PageBegin("shop");
        TJGA.PageEnd("shop");
        string said = output.ToString();
        Assert.Contains("InvalidOperationException: down", said);
        Assert.Contains("GA: event win", said);
        Assert.Contains("GA: page begin shop", said);
        Assert.Contains("GA: page end shop", said);
        Assert.Equal("example", TJGA.ChannelId);
    }
}
