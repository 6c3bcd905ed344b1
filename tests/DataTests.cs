/*
 * Checks the saved settings, the colour helpers, theme unlocks, the twice-daily share reward,
 * saving and restoring a round, a newest-first stack and the string lookup. Each case starts from
 * the Launched base, which resets the player and clears the prefs and the saved progress, so the
 * defaults asserted first come from an empty profile.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class DataTests : Launched
{
    [Fact]
    public void SettingsKeepTheirDefaultsAndLastInTheProfile()
    {
        Assert.False(GameData.NoAds);
        Assert.Equal(0, GameData.Coin);
        GameData.NoAds = true;
        GameData.Coin = 7;
        // The profile file is read straight after the assignment with no save call, so the test
        // expects each setting to reach PlayerPrefs.txt at once.
        Assert.Contains("Coin=7", File.ReadAllLines(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
        Assert.True(GameData.NoAds);
    }

    [Fact]
    public void ColoursConvertBothWaysAndTheGradientWraps()
    {
        Color c = GameData.H2C("#FF8000");
        // 0x80 is 128, and 128/255 is about 0.502, so green is checked to three places and must
        // turn back into the same hex text.
        Assert.Equal(0.502f, c.g, 0.001);
        Assert.Equal("#FF8000", GameData.C2H(c));
        // A channel of 2 scales past 255, and the test expects an OverflowException, not a clamped
        // "#FF".
        Assert.Throws<OverflowException>(() => GameData.C2H(new Color(2, 0, 0)));

        Color quarter = GameData.GradientColor(0.25f);
        Assert.Equal((0.5f, 1f, 0f), (quarter.r, quarter.g, quarter.b));
        // Positions wrap by whole turns: 1.25 must match 0.25, and -0.25 must match 0.75.
        Assert.Equal(quarter, GameData.GradientColor(1.25f));
        Color late = GameData.GradientColor(-0.25f);
        Assert.Equal(GameData.GradientColor(0.75f), late);
        Assert.Equal((1f, 0f, 0f), (GameData.GradientColor(1f).r, GameData.GradientColor(1f).g, GameData.GradientColor(1f).b));
        // With the extra arguments 0.2 and 0.8, position 0 is expected to give red spanning 0.2 to
        // 0.8, here (0.8, 0.2, 0.2), instead of (1, 0, 0).
        Assert.Equal(new Color(0.8f, 0.2f, 0.2f), GameData.GradientColor(0, 0.2f, 0.8f));
    }

    [Fact]
    public void ThemesUnlockAllEighteenAndOutOfRangeIsWhite()
    {
        // A fresh profile starts with ThemeList at 1; after the unlock, index 18 is treated as out
        // of range and must give white.
        Assert.Equal(1, GameData.ThemeList);
        Assert.False(GameData.ThemeAllUnlocked);
        GameData.ThemeUnlockAll();
        Assert.True(GameData.ThemeAllUnlocked);
        Assert.Equal(new Color(1, 0.8f, 0), GameData.GetThemeColor(1));
        Assert.Equal(Color.white, GameData.GetThemeColor(18));
    }

    [Fact]
    public void TheShareRewardComesTwiceADay()
    {
        // Two claims succeed and the third fails; moving ShareRewardDate back a day must let a
        // claim succeed again.
        Assert.True(GameData.CheckShareRewardState());
        Assert.True(GameData.CheckShareRewardState());
        Assert.False(GameData.CheckShareRewardState());
        GameData.ShareRewardDate = DateTime.Now.AddDays(-1);
        Assert.True(GameData.CheckShareRewardState());
    }

    [Fact]
    public void ASavedRoundIsRestoredWithItsRow()
    {
        Play();
        GameControl game = GameControl.Instance;
        // Box and prop are added while passRow is 3, then the row moves to 7, so the restore must
        // keep each item's own row apart from the round's row.
        game.passRow = 3;
        game.AddBox(2, 9).hp = 4;
        game.AddProp(5, (Prop.PropType)2);
        game.passRow = 7;
        game.shotPosition = new Vector2(1.5f, -2);
        game.AddBall(game.shotPosition);
        game.AddBall(game.shotPosition);
        game.AddArchiveFlag(6);
        game.revived = true;
        game.adRewardCount = 2;
        GameData.SaveGameProgress();
        // MaxScore is raised after the save; the final assert expects a restored round to show no
        // high-score offer even so.
        GameData.MaxScore = 120;

        // Reset clears objects and time but not the files, and no new Launched constructor runs,
        // so the second Play reads the saved progress.
        Player.Reset();
        Play();
        game = GameControl.Instance;
        Assert.Equal(7, game.passRow);
        Assert.Equal((1.5f, -2f), (game.shotPosition.x, game.shotPosition.y));
        Assert.Equal(2, game.balls.Count);
        Assert.True(game.revived);
        Assert.Equal(2, game.adRewardCount);
        Assert.Equal(6, game.archiveFlag.Y);
        Box2 box = Assert.Single(game.boxes);
        // maxHP 9 and hp 4 come back as separate values, and the number text shows hp.
        Assert.Equal((3, 2, 9, 4, "4"), (box.Y, box.X, box.maxHP, box.hp, box.numText.text));
        Prop prop = Assert.Single(game.props);
        Assert.Equal((3, 5, 2), (prop.Y, prop.X, (int)prop.propType));
        Assert.Null(GameObject.Find("HighScoreRocket"));
    }

    [Fact]
    public void NothingIsSavedAtRowOne()
    {
        // After Play the round is at row 1, so the save must leave no GameProgress file.
        Play();
        GameData.SaveGameProgress();
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "GameProgress")));
    }

    [Fact]
    public void StackListKeepsTheNewestFirst()
    {
        StackList<int> stack = new StackList<int>();
        stack.Push(1);
        stack.Push(2);
        Assert.Equal(2, stack.Peek());
        Assert.Equal(2, stack.Pop());
        Assert.Equal(1, stack.Pop());
        // Peek on an emptied stack is expected to throw ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => stack.Peek());
    }

    [Fact]
    public void LanguageManagerTranslatesForChineseAndElseGivesTheKey()
    {
        string key = "Whether to start the game from {0}.";
        CultureInfo culture = CultureInfo.CurrentUICulture;
        // Only the Chinese culture translates; other cultures, and unknown keys in any culture,
        // give the key unchanged.
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Assert.Equal(key, LanguageManager.Get(key));
        CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
        Assert.Equal("是否从第{0}层开始游戏？", LanguageManager.Get(key));
        Assert.Equal("missing", LanguageManager.Get("missing"));
        CultureInfo.CurrentUICulture = culture;
    }
}
