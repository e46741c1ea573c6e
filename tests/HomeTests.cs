/*
 * Launches the game through SceneTest's Launch, sometimes after an action that sets saved
 * PlayerPrefs values, then checks the home screen: the coin text, the music and ads printed to
 * Output, the sound volumes, and which tab is coloured as selected. Time moves with Host.Run and
 * Host.Step, Host.Click taps a button by panel name and button name, and Count tallies matching
 * Output lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeTests : SceneTest
{
    [Fact]
    public void Launch_ShowsHomeWithMusicCoinsAdsAndDemoCircle()
    {
        Launch(() => PlayerPrefs.SetInt("COIN", 42));
        Assert.Equal(1, DataGame.s_Instance.GetBall(0));
        Assert.Equal("42", UI.txtScore.text);
        Assert.Contains("[sound] MusicMenu", Output);
        Assert.Contains("[ad] banner", Output);
        Assert.Equal(1f, SoundControl.s_Instance.lstAudioSound[1].volume);
        // lstBtn is indexed shop 0, rate 1, home 2, sound 3, leaderboard 4, as the tab tests below
        // show, and home starts selected.
        Assert.Equal(UI.colorSelect, UI.lstBtn[2].color);
        Assert.Equal(UI.colorNonSelect, UI.lstBtn[0].color);
        Assert.NotNull(Object.FindObjectOfType<RamdomBG>().myRenderer.sprite);
        var home = Object.FindObjectOfType<CircleInHome>().transform;
        var level = Game.currentLevel;
        var angle = home.WorldAngle;
        // The interstitial appears between 2.9 and 3.1 seconds after launch, and by then the home
        // circle has turned.
        Host.Run(2.9f);
        Assert.DoesNotContain("[ad] interstitial", Output);
        Host.Run(0.2f);
        Assert.Contains("[ad] interstitial", Output);
        Assert.NotEqual(angle, home.WorldAngle);
        // At 4.8 seconds the demo level is still the same object; by 10 seconds a new one has
        // replaced it.
        Host.Run(1.7f);
        Assert.Same(level, Game.currentLevel);
        Host.Run(5.2f);
        Assert.NotSame(level, Game.currentLevel);
    }

    [Fact]
    public void Launch_WithNoAdsAndSoundOff_ShowsNoAdsAndMutesEffects()
    {
        // NOADS at 1 keeps every ad line out of Output, and SOUND at 0 leaves the effects source,
        // lstAudioSound[0], at zero volume.
        Launch(() => { PlayerPrefs.SetInt("NOADS", 1); PlayerPrefs.SetInt("SOUND", 0); });
        Host.Run(4);
        Assert.DoesNotContain("[ad]", Output);
        Assert.Equal(0f, SoundControl.s_Instance.lstAudioSound[0].volume);
    }

    [Fact]
    public void HomeTabs_HighlightTheirTabAndShowOnlyTheirPanel()
    {
        Launch();
        Host.Click("UIGamePlay", "BtnShop");
        Assert.True(UI.panelShop.gameObject.activeSelf);
        Assert.False(UI.panelStart.gameObject.activeSelf);
        Assert.False(Manager.objInGame.activeSelf);
        Assert.Equal(UI.colorSelect, UI.lstBtn[0].color);
        Assert.Equal(UI.colorNonSelect, UI.lstBtn[2].color);
        Host.Click("UIGamePlay", "BtnSound");
        Assert.True(UI.panelSound.gameObject.activeSelf);
        Assert.False(UI.panelShop.gameObject.activeSelf);
        Assert.Equal(UI.colorSelect, UI.lstBtn[3].color);
        Host.Click("UIGamePlay", "BtnHome");
        Assert.True(UI.panelStart.gameObject.activeSelf);
        Assert.True(Manager.objInGame.activeSelf);
        Assert.False(UI.panelSound.gameObject.activeSelf);
        Assert.Equal(UI.colorSelect, UI.lstBtn[2].color);
        // Each of the three tab clicks prints the Select sound once.
        Assert.Equal(3, Count("[sound] Select"));
    }

    [Fact]
    public void RateTab_OpensTheStorePage()
    {
        Launch();
        Host.Click("UIGamePlay", "BtnRate");
        Assert.Contains("[open] market://details?id=com.example.colorballgame", Output);
        Assert.Equal(UI.colorSelect, UI.lstBtn[1].color);
    }

    [Fact]
    public void LeaderboardTab_ShowsTheHighScoreBoard()
    {
        Launch();
        Host.Click("UIGamePlay", "BtnLeaderBoard");
        Assert.Contains("[leaderboard] show " + GPGSIds.leaderboard_high_score, Output);
        Assert.Equal(UI.colorSelect, UI.lstBtn[4].color);
    }

    [Fact]
    public void SoundButtons_FlipSettingIconAndVolumeAtOnce()
    {
        Launch(() => PlayerPrefs.SetInt("MUSIC", 0));
        var panel = UI.panelSound;
        Host.Click("UIGamePlay", "BtnSound");
        // One frame after opening, the icons show the saved settings: spOnOff[0] for on and
        // spOnOff[1] for off, with imgBtnSoundMusic[0] for sound and [1] for music.
        Host.Step();
        Assert.Same(panel.spOnOff[0], panel.imgBtnSoundMusic[0].sprite);
        Assert.Same(panel.spOnOff[1], panel.imgBtnSoundMusic[1].sprite);
        Host.Click("PanelSound", "BtnSound");
        // Each toggle changes the saved value, its icon and its source's volume within the click,
        // with no frame in between.
        Assert.Equal(0, DataGame.s_Instance.SOUND);
        Assert.Same(panel.spOnOff[1], panel.imgBtnSoundMusic[0].sprite);
        Assert.Equal(0f, SoundControl.s_Instance.lstAudioSound[0].volume);
        Host.Click("PanelSound", "BtnMusic");
        Assert.Equal(1, DataGame.s_Instance.MUSIC);
        Assert.Same(panel.spOnOff[0], panel.imgBtnSoundMusic[1].sprite);
        Assert.Equal(1f, SoundControl.s_Instance.lstAudioSound[1].volume);
        Assert.Equal(1, Count("[sound] Select"));
    }
}
