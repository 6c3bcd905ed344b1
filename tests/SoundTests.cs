/*
 * Checks SoundManager: effect volume and pitch, music volume against the settings, and the sound
 * switch button's state and icon. Results come from the speaker lines in the captured console and
 * the looping AudioSource on the SoundManager object.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundTests : Launched
{
    /// <summary>
    /// Music is the one looping AudioSource; Single throws when there is none or more than one.
    /// </summary>
    static AudioSource Music => Find<AudioSource>("SoundManager").GetComponents<AudioSource>().Single(s => s.loop);

    [Fact]
    public void EffectsPlayAtTheSavedVolumeOnlyWhileSoundIsOn()
    {
        Launch();
        // Values run 0 to 10: 5 gives effect volume 0.5, and 15 is clamped to 10.
        SoundManager.SoundValue = 5;
        SoundManager.Play(SoundManager.SoundType.ball, 1.5f);
        SoundManager.Play(SoundManager.SoundType.Plop);
        SoundManager.SoundState = false;
        SoundManager.Play(SoundManager.SoundType.bomb);
        string said = output.ToString();
        Assert.Contains("Speaker: one shot ball, volume 0.5, pitch 1.5", said);
        Assert.Contains("Speaker: play Plop, volume 0.5, pitch 1", said);
        Assert.DoesNotContain("bomb", said);
    }

    [Fact]
    public void MusicStartsAtLaunchAndFollowsItsSettings()
    {
        Launch();
        Assert.Contains("Speaker: loop BGM", output.ToString());
        Assert.Equal(0.8f, Music.volume);

        SoundManager.SoundValue = 15;
        Assert.Equal(10, SoundManager.SoundValue);
        SoundManager.SoundValue = 5;
        // Music follows 0.8 × value / 10: at 5 that is 0.4; turning music or sound off sets it to
        // 0.
        Assert.Equal(0.4f, Music.volume);
        SoundManager.MusicState = false;
        Assert.Equal(0, Music.volume);
        SoundManager.MusicState = true;
        SoundManager.SoundState = false;
        Assert.Equal(0, Music.volume);
    }

    [Fact]
    public void TheSwitchButtonTogglesSoundAndItsIcon()
    {
        Launch();
        Image icon = Find<Image>("SoundSwitchButton");
        Assert.Equal("02 #4026", icon.overrideSprite.name);
        // Each tap flips SoundState, saved as 0 when off, and swaps the icon sprite.
        Tap("SoundSwitchButton", "OnClick");
        Assert.Equal(0, PlayerPrefs.GetInt("SoundState"));
        Assert.Equal("04 #4047", icon.overrideSprite.name);
        Tap("SoundSwitchButton", "OnClick");
        Assert.True(SoundManager.SoundState);
        Assert.Equal("02 #4026", icon.overrideSprite.name);
    }
}
