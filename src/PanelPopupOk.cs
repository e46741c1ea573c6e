/*
 * Message popup. ShowMyPanel sets the text and animates the child in. ButtonClose animates it out
 * before deactivating, while EndAnim deactivates at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelPopupOk : MonoBehaviour
{
    public Transform panelPopupOkChild;
    public Text txtPopup;

    public void ShowMyPanel(string text)
    {
        this.txtPopup.text = text;
        this.panelPopupOkChild.transform.parent.gameObject.SetActive(true);
        UtilsGame.ShowPanel(panelPopupOkChild, null);
    }

    public void EndAnim()
    {
        this.gameObject.SetActive(false);
    }

    public void ButtonClose()
    {
        UtilsGame.HidePanel(panelPopupOkChild, ActionHide);
    }

    void ActionHide()
    {
        this.gameObject.SetActive(false);
    }
}
