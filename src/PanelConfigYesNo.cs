/*
 * Yes/no dialog. ShowPanelAction stores a callback and message and animates the child in. Both
 * buttons animate it out, and only Yes then runs the stored callback before deactivating.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PanelConfigYesNo : MonoBehaviour
{
    public Transform panelYesNoChild;
    public Text txtMsg;
    System.Action myAction;

    public void ShowPanelAction(string msg, System.Action action)
    {
        this.myAction = action;
        this.txtMsg.text = msg;
        this.panelYesNoChild.transform.parent.gameObject.SetActive(true);
        UtilsGame.ShowPanel(panelYesNoChild, null);
    }

    public void ButtonNo()
    {
        UtilsGame.HidePanel(panelYesNoChild, ActionHide);
    }

    public void ButtonYes()
    {
        UtilsGame.HidePanel(panelYesNoChild, EventYes);
    }

    void ActionHide()
    {
        this.gameObject.SetActive(false);
    }

    void EventYes()
    {
        // A null callback skips both the call and the deactivation.
        if (myAction != null)
        {
            myAction();
            ActionHide();
        }
    }
}
