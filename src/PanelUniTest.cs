/*
 * Debug panel that shows one line of text, with a button that deletes every PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelUniTest : MonoBehaviour
{
    public GameObject[] lstChild;
    public Text txtDebug;


    public void SetTextDebug(string s)
    {
        txtDebug.text = s;
    }

    public void BtnDelAllData()
    {
        PlayerPrefs.DeleteAll();
    }
}
