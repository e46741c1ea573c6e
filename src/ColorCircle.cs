/*
 * Applies a colour pair to the circle's main and cover sprites.
 */
using UnityEngine;

public class ColorCircle : MonoBehaviour
{
    public SpriteRenderer spriteMain;
    public SpriteRenderer spriteCover;

    public void SetColor(ColorCircleDTO dto)
    {
        spriteMain.color = dto.colorMain;
        spriteCover.color = dto.colorCover;
    }
}
