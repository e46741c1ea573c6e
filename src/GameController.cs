/*
 * Drives level flow during play. Each scored ball reaches ActionBall, which either spawns another
 * ball of the same color or, once the level's ball count is met, schedules a normal or bonus level
 * through Invoke. New levels take the next color from UtilsGame.IdColorFirst, and in normal mode
 * they rotate through lstCircle. Bonus mode swaps to circleBonus and saves the previous level and
 * color in UtilsGame for GamePlayManager.PlayOn.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : SingletonOneScene<GameController>
{
    public Level currentLevel;
    [SerializeField] Vector3 posSpawnBall;
    [SerializeField] GameObject ballPrefabs;
    public Circle circleBonus;
    public ColorCircleDTO colorCircleDTO;
    public Ball ball;
    /// <summary>
    /// Index of the circle last put in play. It starts at 0, the circle StartGame sets up first.
    /// </summary>
    int idCirclePlay;
    public List<Circle> lstCircle = new List<Circle>();
    public List<float> lstScaleCircle = new List<float>();

    public void CreateNewBall()
    {
        if (ball != null)
        {
            // Destroy here takes the Ball component, not its GameObject; the old ball destroys its
            // own object once its hit is done.
            Destroy(ball, 5);
        }
        ball = Instantiate(ballPrefabs, posSpawnBall, Quaternion.identity).GetComponent<Ball>();
        ball.transform.SetParent(GamePlayManager.s_Instance.objInGame.transform);
        ball.CreateBall(colorCircleDTO);
    }

    public void CreateNewBallInNewLevel()
    {
        // Takes the color for the current IdColorFirst and then advances it, so each new level
        // uses the next color id.
        colorCircleDTO = ColorController.s_Instance.GetColorCircleDTO(UtilsGame.IdColorFirst);
        UtilsGame.colorCircleBall = colorCircleDTO;
        UtilsGame.IdColorFirst++;
        if (ball != null)
        {
            Destroy(ball, 5);
        }
        ball = Instantiate(ballPrefabs, posSpawnBall, Quaternion.identity).GetComponent<Ball>();
        ball.transform.SetParent(GamePlayManager.s_Instance.objInGame.transform);
        ball.CreateBall(colorCircleDTO);
        // Needs currentLevel already set for the new level, because its ball count sizes the
        // counter panel.
        UIGamePlay.s_Instance.panelNumberBall.Create(currentLevel.countBallToNextLevel, colorCircleDTO);
    }

    public void ActionBall()
    {
        GamePlayManager.s_Instance.SCORE++;
        UIGamePlay.s_Instance.panelNumberBall.IncreaseBall();
        currentLevel.currentBallDone++;
        if (currentLevel.currentBallDone >= currentLevel.countBallToNextLevel)
        {
            if (UtilsGame.isBonusMode)
            {
                Invoke(nameof(CreateNewLevelInBonusMode), .25f);
            }
            else
            {
                Invoke(nameof(CreateNewLevel), .1f);
            }
        }
        else
        {
            CreateNewBall();
        }
    }

    public void CreateNewLevel()
    {
        UtilsGame.countCircleCreate++;
        UtilsGame.level++;
        currentLevel = GameConfig.s_Instance.GetLevel(UtilsGame.level);
        CreateNewBallInNewLevel();
        CreateNewCircle();
    }

    void CreateNewCircle()
    {
        idCirclePlay++;
        // Wraps around: with three circles, the index goes 1, 2, 0, 1.
        if (idCirclePlay > lstCircle.Count - 1)
        {
            idCirclePlay = 0;
        }
        lstCircle[idCirclePlay].gameObject.SetActive(true);
        lstCircle[idCirclePlay].CreateNewToPlay();
        // Every circle that is still active rescales, not only the new one.
        for (int i = 0; i < lstCircle.Count; i++)
        {
            if (lstCircle[i].gameObject.activeSelf)
            {
                lstCircle[i].ActionScale();
            }
        }
    }

    void CreateNewLevelInBonusMode()
    {
        UtilsGame.countBonus++;
        // countBonus is 0 when bonus mode starts and rises with each completed bonus level, so the
        // fifth completion ends the game.
        if (UtilsGame.countBonus > 4)
        {
            GamePlayManager.s_Instance.GameOver();
            return;
        }
        currentLevel = GameConfig.s_Instance.GetLevelBonus();
        CreateNewBallInNewLevel();
        circleBonus.CreateCircleBonus();
    }

    [ContextMenu("GotoBonusGame")]
    public void GotoBonusGame()
    {
        UIGamePlay.s_Instance.panelMain.ActiveTextBonus();
        UtilsGame.levelOld = currentLevel;
        UtilsGame.colorCircleBallOld = colorCircleDTO;
        UtilsGame.countBonus = 0;
        UtilsGame.isBonusMode = true;
        currentLevel = GameConfig.s_Instance.GetLevelBonus();
        CreateNewBallInNewLevel();
        lstCircle[0].transform.parent.gameObject.SetActive(false);
        circleBonus.gameObject.SetActive(true);
        circleBonus.CreateCircleBonus();
    }
}
