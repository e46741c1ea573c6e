using UnityEngine.UI;

public class PanelGameOver : Panel
{
    public Text txtScore;
    public Text txtBest;

    public void SetTextScore(string str)
    {
        txtScore.text = str;
    }

    public void SetTextBest(string str)
    {
        txtBest.text = str;
    }
}
