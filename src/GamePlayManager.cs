/*
 * Owns the score, the persisted coins and best score, and the start, pause, game over, restart and
 * continue steps of a session. The SCORE and COIN setters push the new value to the UI, while COIN
 * and SCORE_BEST read and write PlayerPrefs with a default of 0. GameOver and PlayOn pair with
 * GameController's bonus mode: PlayOn restores the state saved by GotoBonusGame.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePlayManager : SingletonOneScene<GamePlayManager>
{
    public GameObject objInGame;
    public List<Sprite> lstSpriteBall = new List<Sprite>();
    public Sprite spriteQuestionMark;
    int score;
    public int SCORE
    {
        get
        {
            return score;
        }
        set
        {
            score = value;
            UIGamePlay.s_Instance.panelMain.SetTextScore(score.ToString());
        }
    }
    public int COIN
    {
        get
        {
            return PlayerPrefs.GetInt("COIN");
        }
        set
        {
            PlayerPrefs.SetInt("COIN", value);
            UIGamePlay.s_Instance.SetTextCoin(COIN.ToString());
        }
    }
    public int SCORE_BEST
    {
        get
        {
            return PlayerPrefs.GetInt("SCORE_BEST");
        }
        set
        {
            PlayerPrefs.SetInt("SCORE_BEST", value);
        }
    }

    void Start()
    {
        if (DataGame.s_Instance.NOADS == 0)
        {
            AdmobControl.s_Instance.ShowBanner();
        }
        SoundControl.s_Instance.PlayMusicMX(CATEGORYSOUND.MusicMenu);
        // Assigning the stored value back runs the setter, which shows the saved coin count in the
        // UI.
        COIN = COIN;
    }

    public void StartGame()
    {
        // Picks a random starting color id, which CreateNewBallInNewLevel then uses and advances.
        UtilsGame.IdColorFirst = ColorController.s_Instance.GetRandomColorCircleDTO().id;
        UtilsGame.countCircleCreate = 0;
        UtilsGame.level = 0;
        GameController.s_Instance.currentLevel = GameConfig.s_Instance.GetLevel(0);
        GameController.s_Instance.CreateNewBallInNewLevel();
        GameController.s_Instance.lstCircle[0].CreateCircleFirst();
        SCORE = 0;
        AdmobControl.s_Instance.RequestInterstitial();
    }

    public void PauseGame()
    {
        if (DataGame.s_Instance.NOADS == 0)
        {
            AdmobControl.s_Instance.ShowInterstitial();
        }
        // Freezes scaled time, including Invoke and WaitForSeconds timers; ResumeGame and
        // PanelLoadingGame.LoadScene set it back to 1.
        Time.timeScale = 0;
    }

    public void ResumeGame()
    {
        Time.timeScale = 1;
    }

    public void GameOver()
    {
        if(DataGame.s_Instance.NOADS == 0)
        {
            // The integer range is 0 to 9, so an interstitial shows on 7 of 10 game overs when
            // NOADS is 0.
            if(Random.Range(0, 10) < 7)
            {
                AdmobControl.s_Instance.ShowInterstitial();
            }
        }
        
        SoundControl.s_Instance.PlaySoundFX(CATEGORYSOUND.GameOver);
        UIGamePlay.s_Instance.panelMain.DeActiveTextBonus();
        UtilsGame.countCircleCreate = 0;
        // The best score is saved and reported only when beaten.
        if (SCORE_BEST < SCORE)
        {
            SCORE_BEST = SCORE;
            GameServiceController.s_Instance.ReportScore(SCORE_BEST, string.Empty);
        }
        UIGamePlay.s_Instance.panelGameOver.SetTextScore(SCORE.ToString());
        UIGamePlay.s_Instance.panelGameOver.SetTextBest(SCORE_BEST.ToString());
        objInGame.gameObject.SetActive(false);
        UIGamePlay.s_Instance.panelMain.gameObject.SetActive(false);
        UIGamePlay.s_Instance.panelGameOver.gameObject.SetActive(true);
        // Cleared so that ActionBall treats levels completed later as normal ones.
        UtilsGame.isBonusMode = false;
    }

    public void RestartGame()
    {
        UtilsGame.isRestartGame = true;
        // isRestartGame is a UtilsGame static, so it keeps its value through the reload of scene
        // 0.
        SceneManager.LoadScene(0);
    }

    public void PlayOn()
    {
        GameController.s_Instance.colorCircleDTO = UtilsGame.colorCircleBallOld;
        UtilsGame.colorCircleBall = UtilsGame.colorCircleBallOld;
        GameController.s_Instance.currentLevel = UtilsGame.levelOld;
        objInGame.gameObject.SetActive(true);
        GameController.s_Instance.circleBonus.gameObject.SetActive(false);
        GameController.s_Instance.lstCircle[0].transform.parent.gameObject.SetActive(true);
        UIGamePlay.s_Instance.panelMain.gameObject.SetActive(true);
        UIGamePlay.s_Instance.panelGameOver.gameObject.SetActive(false);
        // Runs last: CreateNewLevel advances UtilsGame.level and replaces currentLevel with a
        // newly built level.
        GameController.s_Instance.CreateNewLevel();
    }
}
