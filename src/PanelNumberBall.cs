using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One image a ball of the level, in the level's colour; a ball done turns colorDone.
/// </summary>
public class PanelNumberBall : MonoBehaviour
{
    public List<Image> lstImgBall = new List<Image>();
    public Color colorDone;
    private int countDone;

    public void Create(int count, ColorCircleDTO dto)
    {
        countDone = 0;
        for (int i = 0; i < lstImgBall.Count; i++)
        {
            lstImgBall[i].gameObject.SetActive(i < count);
            lstImgBall[i].color = dto.colorMain;
        }
    }

    public void IncreaseBall()
    {
        lstImgBall[countDone].color = colorDone;
        countDone++;
    }
}
