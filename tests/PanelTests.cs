/*
 * Checks the shared panels and services of the launched game, mostly reached through
 * UIAllGame.s_Instance: the yes/no, OK and rate dialogs, the loading panel, the network check, the
 * debug panel, the effect pool, the scale-in effect, the sound controller and the colour ids. Each
 * test calls components directly, moves time with Host.Run or Host.Step, and reads fields, active
 * flags and Output.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class PanelTests : SceneTest
{
    static UIAllGame All => UIAllGame.s_Instance;

    [Fact]
    public void YesNoDialog_YesRunsTheActionAndNoDoesNot()
    {
        Launch();
        var dialog = All.panelYesNo;
        var runs = 0;
        dialog.ShowPanelAction("Quit?", () => runs++);
        Assert.True(dialog.gameObject.activeSelf);
        Assert.Equal("Quit?", dialog.txtMsg.text);
        // The dialog child opens from scale 0 and is fully open after half a second.
        Assert.Equal(0f, dialog.panelYesNoChild.localScale.x);
        Host.Run(0.5f);
        Assert.Equal(1f, dialog.panelYesNoChild.localScale.x);
        dialog.ButtonYes();
        // Half a second after Yes, the action has run once and the dialog has hidden itself; No
        // closes it the same way without running the action.
        Host.Run(0.5f);
        Assert.Equal(1, runs);
        Assert.False(dialog.gameObject.activeSelf);
        dialog.ShowPanelAction("Again?", () => runs++);
        Host.Run(0.5f);
        dialog.ButtonNo();
        Host.Run(0.5f);
        Assert.Equal(1, runs);
        Assert.False(dialog.gameObject.activeSelf);
    }

    [Fact]
    public void OkPopup_ShowsTheTextAndCloses()
    {
        Launch();
        var popup = All.panelOk;
        popup.ShowMyPanel("Saved");
        Host.Run(0.5f);
        Assert.Equal("Saved", popup.txtPopup.text);
        Assert.Equal(1f, popup.panelPopupOkChild.localScale.x);
        popup.ButtonClose();
        Host.Run(0.5f);
        Assert.False(popup.gameObject.activeSelf);
    }

    [Fact]
    public void RateDialog_RateNowOpensTheStoreAndRemembersIt()
    {
        Launch();
        var rate = All.panelRateGame;
        rate.ShowMyPanel();
        Host.Run(0.5f);
        // Remind later closes the dialog without marking the game as rated; Rate now opens the
        // store page and sets IsRateGame to 1.
        rate.BtnRemindLate();
        Host.Run(0.5f);
        Assert.False(rate.gameObject.activeSelf);
        Assert.Equal(0, DataGame.s_Instance.IsRateGame);
        rate.ShowMyPanel();
        Host.Run(0.5f);
        rate.BtnRateNow();
        Host.Run(0.5f);
        Assert.Contains("[open] market://details?id=com.example.colorballgame", Output);
        Assert.Equal(1, DataGame.s_Instance.IsRateGame);
        Assert.False(rate.gameObject.activeSelf);
    }

    [Fact]
    public void LoadingPanel_FollowsTheProgressAndHidesWhenLoaded()
    {
        Launch();
        var loading = All.panelLoading;
        var manager = Manager;
        // timeScale is set to 0 first to show that LoadScene puts it back to 1.
        Time.timeScale = 0;
        loading.LoadScene(0);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(loading.gameObject.activeSelf);
        Assert.Equal("0%", loading.loadingText.text);
        Host.Step();
        Host.Step();
        // After two frames the debug text shows progress 0.3 while the panel reads 33% with a
        // third of the fill, that is 0.3 out of 0.9.
        Assert.Equal("33%", loading.loadingText.text);
        Assert.Equal(1 / 3f, loading.fillImg.fillAmount, 3);
        Assert.Equal(0.3f.ToString(), All.panelUniTest.txtDebug.text);
        Host.Step();
        Host.Step();
        Assert.Equal("100%", loading.loadingText.text);
        // By the fourth frame the scene has been rebuilt, so the old manager is destroyed and
        // equals null, while the loading panel survives and hides itself within 0.1 seconds.
        Assert.True(manager == null);
        Host.Run(0.1f);
        Assert.True(loading);
        Assert.False(loading.gameObject.activeSelf);
    }

    [Fact]
    public void CheckInternet_DoesNotRunTheActionWithoutNetwork()
    {
        Launch();
        var runs = 0;
        All.CheckInternet(() => runs++);
        All.CheckInternet(() => runs++);
        // 400 frames with 10 ms sleeps take about four seconds of wall-clock time, more than the
        // three-second request timeout, so both checks have finished before the count is read.
        for (var i = 0; i < 400; i++)
        {
            Host.Step();
            Thread.Sleep(10);
        }
        Assert.Equal(0, runs);
    }

    [Fact]
    public void DebugPanel_ShowsItsTextAndDeletesAllData()
    {
        Launch(() => { PlayerPrefs.SetInt("COIN", 9); PlayerPrefs.SetInt("SCORE_BEST", 4); PlayerPrefs.SetInt("SOUND", 0); });
        All.panelUniTest.SetTextDebug("hello");
        Assert.Equal("hello", All.panelUniTest.txtDebug.text);
        // Deleting all data resets coins and best score to 0 and SOUND back to 1.
        All.panelUniTest.BtnDelAllData();
        Assert.Equal(0, Manager.COIN);
        Assert.Equal(0, Manager.SCORE_BEST);
        Assert.Equal(1, DataGame.s_Instance.SOUND);
    }

    [Fact]
    public void EffectPool_ReusesIdleEffectsAndGrowsWhenAllAreBusy()
    {
        Launch();
        var effects = EffectController.s_Instance;
        var pool = effects.transform.children.Select(c => c.gameObject).ToList();
        // The effect controller's children are its pool: three effects, all inactive after launch.
        Assert.Equal(3, pool.Count);
        Assert.All(pool, e => Assert.False(e.activeSelf));
        var category = EffectCategory.Eff_Explode_FireSkill;
        // PlayEffect takes the first idle pooled effect, moves it to the given point and hides it
        // after the given 0.5 seconds.
        var shown = effects.PlayEffect(category, new Vector3(1, 2, 0), 0.5f);
        Assert.Same(pool[0], shown);
        Assert.Equal(2f, shown.transform.position.y, 3);
        Host.Run(0.6f);
        Assert.False(shown.activeSelf);
        // With all three busy, a fourth request makes a new effect and prints the pool warning; a
        // duration of 0 leaves all four shown after two seconds.
        var kept = Enumerable.Range(0, 4).Select(_ => effects.PlayEffect(category, Vector3.zero, 0)).ToList();
        Assert.Equal(pool, kept.Take(3));
        Assert.DoesNotContain(kept[3], pool);
        Assert.Contains("PLEASE ADD MORE POOL", Output);
        Host.Run(2);
        Assert.All(kept, e => Assert.True(e.activeSelf));
        // HideEffectOne hides only the first shown effect of the category, and HideEffectAll hides
        // the rest.
        effects.HideEffectOne(category);
        Assert.False(kept[0].activeSelf);
        Assert.True(kept[1].activeSelf);
        effects.HideEffectAll(category);
        Assert.All(kept, e => Assert.False(e.activeSelf));
        Assert.Null(effects.PlayEffect(EffectCategory.Eff_RangeDragon, Vector3.zero));
    }

    [Fact]
    public void ScaleEffect_StartsEachItemFromFiveAQuarterSecondApart()
    {
        Launch();
        var items = UI.panelGameOver.GetComponent<EffectScaleController>().lstAutoScale;
        // Each item starts at scale 5 and shrinks to 1, each starting a quarter second after the
        // one before, so at 0.2 seconds only the first has moved and at 1.2 seconds all are at 1.
        UI.panelGameOver.gameObject.SetActive(true);
        Assert.All(items, i => Assert.Equal(5f, i.transform.localScale.x));
        Host.Run(0.2f);
        Assert.True(items[0].transform.localScale.x < 5);
        Assert.Equal(5f, items[1].transform.localScale.x);
        Host.Run(1);
        Assert.All(items, i => Assert.Equal(1f, i.transform.localScale.x, 3));
    }

    [Fact]
    public void SoundControl_MusicLoopVolumesAndPitch()
    {
        Launch();
        var sound = SoundControl.s_Instance;
        // lstAudioSound[1] carries the music and [2] the looping effect, while [0] is the effects
        // source.
        var (music, loop) = (sound.lstAudioSound[1], sound.lstAudioSound[2]);
        sound.PauseAllMusic();
        // Unpausing resumes the menu music without playing it anew, so MusicMenu is printed only
        // once in all.
        sound.UnPauseAllMusic();
        Assert.True(music.isPlaying);
        Assert.False(loop.isPlaying);
        Assert.Equal(1, Count("[sound] MusicMenu"));
        sound.PlaySoundFXLoop(CATEGORYSOUND.SpecialPoint);
        Assert.True(loop.isPlaying);
        Assert.Equal("SpecialPoint", loop.clip.name);
        sound.PauseAllMusic();
        Assert.False(music.isPlaying || loop.isPlaying);
        sound.UnPauseAllMusic();
        Assert.True(music.isPlaying && loop.isPlaying);
        sound.StopSoundFXLoop();
        Assert.False(loop.isPlaying);
        sound.StopAllMusic();
        Assert.False(music.isPlaying);
        sound.SetVolumnSound(0);
        sound.SetVolumnMusic(0);
        Assert.Equal(0f, sound.lstAudioSound[0].volume);
        Assert.Equal(0f, music.volume);
        for (var i = 0; i < 30; i++)
        {
            Host.Step();
            sound.SetPitch(3);
        }
        Assert.Equal(1f, music.pitch, 3);
    }

    [Fact]
    public void InitID_NumbersTheColoursByTheirPlace()
    {
        Launch();
        // After the six colour entries' ids are set to 9, InitID sets each id back to its index, 0
        // to 5.
        var colors = Enumerable.Range(0, 6).Select(ColorController.s_Instance.GetColorCircleDTO).ToList();
        colors.ForEach(c => c.id = 9);
        ColorController.s_Instance.InitID();
        Assert.Equal(Enumerable.Range(0, 6), colors.Select(c => c.id));
    }
}
