using UnityEngine;
using UnityEngine.UI;

public class PanelMain : Panel
{
    public Text txtScore;
    public GameObject txtBonus;

    public void SetTextScore(string str)
    {
        txtScore.text = str;
    }

    public void ActiveTextBonus()
    {
        txtBonus.SetActive(true);
    }

    public void DeActiveTextBonus()
    {
        txtBonus.SetActive(false);
    }
}
