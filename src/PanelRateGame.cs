/*
 * Rating prompt. Rate Now opens the store listing and saves IsRateGame as 1 before animating out.
 * Remind Later animates out without saving anything.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelRateGame : MonoBehaviour
{
    public Transform panelRateGameChild;

    public void ShowMyPanel()
    {
        this.panelRateGameChild.transform.parent.gameObject.SetActive(true);
        UtilsGame.ShowPanel(panelRateGameChild, null);
    }

    public void BtnRateNow()
    {
        Application.OpenURL("market://details?id=com.example.colorballgame");
        DataGame.s_Instance.IsRateGame = 1;
        UtilsGame.HidePanel(panelRateGameChild, ActionHide);
    }

    public void BtnRemindLate()
    {
        UtilsGame.HidePanel(panelRateGameChild, ActionHide);
    }

    void ActionHide()
    {
        this.gameObject.SetActive(false);
    }
}
