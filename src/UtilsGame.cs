using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Run state shared by the game's scripts, and the dialogs' scale-in and scale-out.
/// </summary>
public static class UtilsGame
{
    public static int IdColorFirst;
    public static ColorCircleDTO colorCircleBall;
    public static ColorCircleDTO colorCircleBallOld;
    public static int countCircleCreate;
    public static int level;
    public static Level levelOld;
    public static int countBonus;
    public static bool isBonusMode;
    public static bool isRestartGame;
    public static bool isStartGame;

    public static bool CheckTouchUI()
    {
        return EventSystem.current.IsPointerOverGameObject();
    }

    public static void ShowPanel(Transform panel, Action action)
    {
        panel.localScale = Vector3.zero;
        ScalePanel(panel, 1, action);
    }

    public static void HidePanel(Transform panel, Action action)
    {
        ScalePanel(panel, 0, action);
    }

    static void ScalePanel(Transform panel, float scale, Action action)
    {
        panel.DOScale(scale, 0.25f).OnComplete(() =>
        {
            if (action != null)
            {
                action();
            }
        });
    }
}
