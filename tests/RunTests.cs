/*
 * Tests for a tap-to-shoot ring game, each driven through the shared host by frames, seconds, taps
 * and button clicks. Every test begins with Launch, which wipes PlayerPrefs, applies any saved
 * data, resets the static run flags, seeds Random with 7 and records console output. The game's
 * effects are then checked through UI state, PlayerPrefs and bracketed log lines such as "[sound]
 * Fail" and "[ad] interstitial". Many tests force an outcome first, for example by freeing or
 * painting every segment or by changing the level's ball count.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : SceneTest
{
    [Fact]
    public void StartGame_HidesHomeAndBuildsLevelZero()
    {
        Launch();
        StartRun();
        Assert.False(UI.panelStart.gameObject.activeSelf);
        Assert.False(UI.groupBtn.activeSelf);
        Assert.True(UI.panelMain.gameObject.activeSelf);
        // The score starts at zero.
        Assert.Equal("0", UI.panelMain.txtScore.text);
        var color = Game.colorCircleDTO;
        // The opening colour sits one id below IdColorFirst, so the level-one test expects
        // IdColorFirst % 6 after the wrap.
        Assert.Equal(UtilsGame.IdColorFirst - 1, color.id);
        Assert.Equal(color.colorMain, Game.ball.mySprite.color);
        // Only the active ball icons count, and there must be one per ball needed to clear the
        // level.
        var images = UI.panelNumberBall.lstImgBall.Where(i => i.gameObject.activeSelf).ToList();
        Assert.Equal(Game.currentLevel.countBallToNextLevel, images.Count);
        Assert.Equal(color.colorMain, images[0].color);
        var painted = Paints(Game.lstCircle[0]).Where(p => p.status == Paint.TypePaint.HaveColor).ToList();
        // Below level 3, GetLevel pre-paints between one and three segments, all in the level
        // colour.
        Assert.InRange(painted.Count, 1, 3);
        Assert.All(painted, p => Assert.Equal(color.colorMain, p.colorCircle.spriteMain.color));
        var angle = Game.lstCircle[0].transform.WorldAngle;
        // The circle must turn within half a second.
        Host.Run(0.5f);
        Assert.NotEqual(angle, Game.lstCircle[0].transform.WorldAngle);
        AdmobControl.s_Instance.ShowInterstitial();
        Assert.Contains("[ad] interstitial", Output);
    }

    [Fact]
    public void Tap_ShootsTheBallUpButATapOnTheUIDoesNot()
    {
        Launch();
        StartRun();
        var ball = Game.ball.transform;
        // A tap flagged as landing on the UI must not launch the ball, so after half a second it
        // stays at -5 (checked to three decimal places).
        Host.Tap(true);
        Host.Run(0.5f);
        Assert.Equal(-5f, ball.position.y, 3);
        Host.Tap();
        Host.Run(0.1f);
        Assert.True(ball.position.y > -5f);
        Host.Run(1);
        // Segments are pre-painted at random here, so the shot may sound either Bubble on a free
        // segment or Fail on a painted one.
        Assert.True(Output.Contains("[sound] Bubble") || Output.Contains("[sound] Fail"));
    }

    [Fact]
    public void HitOnAFreeSegment_PaintsScoresAndBringsTheNextBall()
    {
        Launch();
        StartRun();
        // With three balls needed, one hit cannot finish level 0, so the level must stay at 0.
        Game.currentLevel.countBallToNextLevel = 3;
        var first = Game.ball;
        var color = Game.colorCircleDTO;
        var circle = Game.lstCircle[0];
        // Clearing every segment makes the hit certain to land on a free one.
        Paints(circle).ForEach(p => p.ClearTypePaint());
        Host.Tap();
        RunUntil(() => Manager.SCORE == 1);
        // The frame after scoring, the circle is squashed below unit height.
        Host.Step();
        Assert.True(circle.transform.localScale.y < 1);
        Host.Run(1);
        // Exactly one segment gets painted, in the ball's colour.
        var painted = Assert.Single(Paints(circle), p => p.status == Paint.TypePaint.HaveColor);
        Assert.Equal(color.colorMain, painted.colorCircle.spriteMain.color);
        Assert.Contains("[sound] Bubble", Output);
        Assert.Equal("1", UI.panelMain.txtScore.text);
        // The first icon turns to the done colour, and the next one shows the level colour.
        Assert.Equal(UI.panelNumberBall.colorDone, UI.panelNumberBall.lstImgBall[0].color);
        Assert.Equal(color.colorMain, UI.panelNumberBall.lstImgBall[1].color);
        // Unity's == treats a destroyed object as null, so the shot ball is gone while a fresh one
        // exists.
        Assert.True(first == null && Game.ball);
        Assert.Equal(0, UtilsGame.level);
    }

    [Fact]
    public void ClearingALevel_BringsTheNextLevelColourAndCircle()
    {
        Launch();
        StartRun();
        var next = UtilsGame.IdColorFirst % 6;
        // At level 0 GetLevel needs exactly one ball (top = 1 clamps both bounds to 1), so this
        // single free shot clears the level.
        Shoot(Game.lstCircle[0], true);
        Assert.Equal(1, UtilsGame.level);
        Assert.Equal(1, UtilsGame.countCircleCreate);
        Assert.Equal(next, Game.colorCircleDTO.id);
        Assert.Equal(Game.currentLevel.countBallToNextLevel, UI.panelNumberBall.lstImgBall.Count(i => i.gameObject.activeSelf));
        Assert.True(Game.lstCircle[1].gameObject.activeSelf);
        Assert.Equal(1f, Game.lstCircle[1].transform.localScale.x, 3);
        // The cleared circle grows to 1.8 and loses its segments, while the next circle appears at
        // scale 1.
        Assert.Equal(1.8f, Game.lstCircle[0].transform.localScale.x, 3);
        Assert.NotEmpty(Paints(Game.lstCircle[1]));
        Assert.Empty(Paints(Game.lstCircle[0]));
    }

    [Fact]
    public void BallCrossingCoins_TakesOneCoinAndSavesIt()
    {
        // Five saved coins plus the one collected should give 6.
        Launch(() => PlayerPrefs.SetInt("COIN", 5));
        StartRun();
        // Three balls keep the level from advancing, so this circle's coins stay in play.
        Game.currentLevel.countBallToNextLevel = 3;
        var paints = Paints(Game.lstCircle[0]);
        paints.ForEach(p => p.coinObj.SetActive(true));
        Shoot(Game.lstCircle[0], true);
        Assert.Equal(6, PlayerPrefs.GetInt("COIN"));
        Assert.Equal("6", UI.txtScore.text);
        // Every segment shows a coin, yet one shot collects exactly one.
        Assert.Single(paints, p => !p.coinObj.activeSelf);
        Assert.Equal(1, Count("[sound] Coin"));
    }

    [Fact]
    public void HitOnAPaintedSegment_FlashesRedThenEndsTheRun()
    {
        Launch();
        StartRun();
        var paints = Paints(Game.lstCircle[0]);
        var red = ColorController.s_Instance.GetColorRed().colorMain;
        // Painting every segment makes the shot certain to miss.
        paints.ForEach(p => p.SetStatus());
        Host.Tap();
        RunUntil(() => Output.Contains("[sound] Fail"));
        // Only the segment that was struck flashes red, and half a second later it returns to the
        // main colour.
        var hit = Assert.Single(paints, p => p.colorCircle.spriteMain.color.Equals(red));
        Host.Run(0.5f);
        Assert.Equal(ColorController.s_Instance.GetMainColorDTO().colorMain, hit.colorCircle.spriteMain.color);
        Assert.Contains("[sound] GameOver", Output);
        Assert.True(UI.panelGameOver.gameObject.activeSelf);
        Assert.False(UI.panelMain.gameObject.activeSelf);
        Assert.False(Manager.objInGame.activeSelf);
        // With PlayerPrefs wiped, both the run score and the best score read 0.
        Assert.Equal("0", UI.panelGameOver.txtScore.text);
        Assert.Equal("0", UI.panelGameOver.txtBest.text);
    }

    [Fact]
    public void GameOverInterstitial_AboutSevenInTenAndNeverWithNoAds()
    {
        Launch();
        // Counts how many of 100 GameOver calls log the interstitial, asking for a fresh ad before
        // each call.
        int Shown()
        {
            var before = Count("[ad] interstitial ADMOB_INTERSTITIAL_ID_PLACEHOLDER");
            for (var i = 0; i < 100; i++)
            {
                AdmobControl.s_Instance.RequestInterstitial();
                Manager.GameOver();
            }
            return Count("[ad] interstitial ADMOB_INTERSTITIAL_ID_PLACEHOLDER") - before;
        }
        // The bounds of 55 to 85 leave room for random spread around seven shows in ten.
        Assert.InRange(Shown(), 55, 85);
        DataGame.s_Instance.NOADS = 1;
        // Once NOADS is set, game over never shows the ad.
        Assert.Equal(0, Shown());
    }

    [Fact]
    public void BestScore_SavedAndPostedOnlyWhenBeaten()
    {
        Launch(() => PlayerPrefs.SetInt("SCORE_BEST", 5));
        Manager.SCORE = 5;
        // A score equal to the saved best is not a new best, so nothing is posted and 5 stays on
        // screen.
        Manager.GameOver();
        Assert.DoesNotContain("[leaderboard]", Output);
        Assert.Equal("5", UI.panelGameOver.txtBest.text);
        Manager.SCORE = 7;
        // A score of 7 beats the best of 5, so it is saved, posted to the leaderboard and shown.
        Manager.GameOver();
        Assert.Equal(7, PlayerPrefs.GetInt("SCORE_BEST"));
        Assert.Contains("[leaderboard] LEADERBOARD_ID_PLACEHOLDER score 7", Output);
        Assert.Equal("7", UI.panelGameOver.txtBest.text);
    }

    [Fact]
    public void MissAfterEightCircles_GoesToABonusRoundOfFiveLevels()
    {
        Launch();
        StartRun();
        var level = Game.currentLevel;
        var color = Game.colorCircleDTO;
        // Setting eight circles as already created makes the next miss open the bonus round
        // instead of ending the run.
        UtilsGame.countCircleCreate = 8;
        Shoot(Game.lstCircle[0], false);
        Assert.True(UtilsGame.isBonusMode);
        Assert.True(UI.panelMain.txtBonus.activeSelf);
        // The level and colour objects themselves are kept, so normal play can go on after the
        // bonus round.
        Assert.Same(level, UtilsGame.levelOld);
        Assert.Same(color, UtilsGame.colorCircleBallOld);
        Assert.False(Game.lstCircle[0].transform.parent.gameObject.activeSelf);
        var free = Paints(Game.circleBonus).Where(p => p.status == Paint.TypePaint.NoColor).ToList();
        // The bonus circle has one free, coin-bearing segment per ball needed, and GetLevelBonus
        // keeps that between 1 and 4.
        Assert.Equal(Game.currentLevel.countBallToNextLevel, free.Count);
        Assert.InRange(free.Count, 1, 4);
        Assert.All(free, p => Assert.True(p.coinObj.activeSelf));
        // Free shots continue until the game-over panel shows, capped at 30 so a broken loop still
        // ends.
        for (var shots = 0; shots < 30 && !UI.panelGameOver.gameObject.activeSelf; shots++)
        {
            Shoot(Game.circleBonus, true);
        }
        // Five cleared bonus levels end the round, and its mode and banner are turned off.
        Assert.Equal(5, UtilsGame.countBonus);
        Assert.True(UI.panelGameOver.gameObject.activeSelf);
        Assert.False(UtilsGame.isBonusMode);
        Assert.False(UI.panelMain.txtBonus.activeSelf);
    }

    [Fact]
    public void MissInTheBonusRound_EndsTheRun()
    {
        Launch();
        StartRun();
        Game.GotoBonusGame();
        // Any miss during the bonus round ends the run at once and resets the bonus count to 0.
        Shoot(Game.circleBonus, false);
        Assert.True(UI.panelGameOver.gameObject.activeSelf);
        Assert.False(UtilsGame.isBonusMode);
        Assert.Equal(0, UtilsGame.countBonus);
    }

    [Fact]
    public void PlayOn_GoesOnWithANewLevelAndTheNormalCircles()
    {
        Launch();
        StartRun();
        Game.GotoBonusGame();
        Shoot(Game.circleBonus, false);
        // PlayOn after a bonus-round loss moves to level 1 on the normal circles and hides the
        // bonus circle.
        Host.Click("GamePlayManager", "PlayOn");
        Assert.Equal(1, UtilsGame.level);
        Assert.True(Game.lstCircle[0].transform.parent.gameObject.activeSelf);
        Assert.False(Game.circleBonus.gameObject.activeSelf);
        Assert.True(Manager.objInGame.activeSelf);
        Assert.True(UI.panelMain.gameObject.activeSelf);
        Assert.False(UI.panelGameOver.gameObject.activeSelf);
        Assert.True(Game.lstCircle[1].gameObject.activeSelf);
        Shoot(Game.lstCircle[1], true);
        // The next free shot scores, so the score reads "1".
        Assert.Equal("1", UI.panelMain.txtScore.text);
    }

    [Fact]
    public void Restart_ReloadsTheSceneAndStartsARunAtOnce()
    {
        Launch();
        StartRun();
        var oldManager = Manager;
        Host.Click("GamePlayManager", "RestartGame");
        // Three and a half seconds lets the scene reload and the new run start.
        Host.Run(3.5f);
        // The old manager has been destroyed, and the objects that persist across reloads exist
        // once each, not twice.
        Assert.True(oldManager == null);
        Assert.Single(Host.ActiveComponents().OfType<DataGame>());
        Assert.Single(Host.ActiveComponents().OfType<SoundControl>());
        Assert.Single(Host.ActiveComponents().OfType<UIAllGame>());
        // A restart skips the start panel and logs no interstitial.
        Assert.False(UI.panelStart.gameObject.activeSelf);
        Assert.True(UI.panelMain.gameObject.activeSelf);
        Assert.True(Game.ball);
        Assert.DoesNotContain("[ad] interstitial", Output);
    }

    [Fact]
    public void Pause_FreezesTimeUntilResume()
    {
        Launch();
        StartRun();
        var circle = Game.lstCircle[0].transform;
        Host.Click("GamePlayManager", "PauseGame");
        // Pausing shows an interstitial.
        Assert.Contains("[ad] interstitial", Output);
        var angle = circle.WorldAngle;
        Host.Tap();
        Host.Run(1);
        // While paused, neither the circle nor the ball moves, even after a tap.
        Assert.Equal(angle, circle.WorldAngle);
        Assert.Equal(-5f, Game.ball.transform.position.y, 3);
        Host.Click("GamePlayManager", "ResumeGame");
        Host.Run(0.1f);
        // No tap is made after ResumeGame, so the ball rising means the tap made during the pause
        // still takes effect once time runs again.
        Assert.NotEqual(angle, circle.WorldAngle);
        Assert.True(Game.ball.transform.position.y > -5f);
    }

    [Fact]
    public void GetLevel_BallCountsAndPaintsStayInTheirBounds()
    {
        Launch();
        // GetLevel is random, so each level is sampled 30 times.
        for (var level = 0; level < 20; level++)
        {
            for (var i = 0; i < 30; i++)
            {
                var data = GameConfig.s_Instance.GetLevel(level);
                // The ball count lies between top-3 and top-1, clamped to 1..10, where top is
                // capped at 11. For example, level 5 gives 3..5 and level 15 gives 8..10.
                var top = Math.Min(level + 1, 11);
                Assert.InRange(data.countBallToNextLevel, Math.Clamp(top - 3, 1, 10), Math.Clamp(top - 1, 1, 10));
                // Pre-painted segments are 1..3 below level 3 and 3..6 from level 3 on.
                Assert.InRange(data.numberPaintInCircle, level < 3 ? 1 : 3, level < 3 ? 3 : 6);
                Assert.InRange(GameConfig.s_Instance.GetLevelBonus().countBallToNextLevel, 1, 4);
            }
        }
    }

    [Fact]
    public void EveryLevel_BallsAndPrePaintedSegmentsFitOnTheCircle()
    {
        Launch();
        StartRun();
        // The segment count of a live circle is the ceiling that every level's balls and paints
        // together must fit under.
        var segments = Paints(Game.lstCircle[0]).Count;
        for (var level = 0; level <= 10; level++)
        {
            for (var i = 0; i < 50; i++)
            {
                var data = GameConfig.s_Instance.GetLevel(level);
                // If the sum exceeded the segment count, a level would lack free segments for its
                // balls.
                Assert.True(data.countBallToNextLevel + data.numberPaintInCircle <= segments, "level " + level);
            }
        }
    }

    [Fact]
    public void GetColorCircleDTO_WrapsAnyIdPastTheList()
    {
        Launch();
        // Ids past the colour list wrap back round, as 7 and 13 give 1 and 29 = 4·6 + 5 gives 5,
        // and none of them logs "bug".
        Assert.Equal(1, ColorController.s_Instance.GetColorCircleDTO(7).id);
        Assert.Equal(1, ColorController.s_Instance.GetColorCircleDTO(13).id);
        Assert.Equal(5, ColorController.s_Instance.GetColorCircleDTO(29).id);
        Assert.DoesNotContain("bug", Output);
    }
}
