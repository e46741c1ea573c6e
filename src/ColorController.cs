/*
 * Holds the game's colour pairs: a fixed red pair, a fixed main pair, and an indexed list that can
 * be fetched by id or at random.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ColorCircleDTO
{
    public int id;
    public Color colorMain;
    public Color colorCover;
}
public class ColorController : SingletonOneScene<ColorController>
{
    [SerializeField]
    private ColorCircleDTO colorRed;
    [SerializeField]
    private ColorCircleDTO mainColor;
    [SerializeField]
    private List<ColorCircleDTO> lstColorCircles = new List<ColorCircleDTO>();

    public ColorCircleDTO GetColorRed()
    {
        return colorRed;
    }
    public ColorCircleDTO GetMainColorDTO()
    {
        return mainColor;
    }
    /// <summary>
    /// An id past the list length wraps, e.g. with 6 colors id 7 and id 13 both map to 1.
    /// </summary>
    public ColorCircleDTO GetColorCircleDTO(int id)
    {
        if(id >= lstColorCircles.Count)
        {
            // The list must not be empty here, because the modulo by its count would throw.
            id %= lstColorCircles.Count;
        }

        for(int i = 0; i < lstColorCircles.Count; i++)
        {
            if (lstColorCircles[i].id == id)
            {
                return lstColorCircles[id];
            }
        }
        // When no entry carries the id, the first entry is returned after a warning.
        Debug.LogWarning("bug");
        return lstColorCircles[0];
    }
    public ColorCircleDTO GetRandomColorCircleDTO()
    {
        var rd = Random.Range(0, lstColorCircles.Count);
        return lstColorCircles[rd];
    }
    /// <summary>
    /// Run from the Inspector context menu, this numbers the entries by list position so that each
    /// id matches its index.
    /// </summary>
    [ContextMenu("InitID")]
    public void InitID()
    {
        for(int i = 0; i < lstColorCircles.Count; i++)
        {
            lstColorCircles[i].id = i;
        }
    }
}
