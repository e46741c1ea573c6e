/*
 * One paintable segment of a circle that records whether it has been colored and recolors its
 * ColorCircle. InvokeGameOver resets the color and either opens bonus mode or ends the game.
 * InvokeChangeColor paints with the current ball color and reports the ball to GameController.
 */
using DG.Tweening;
using UnityEngine;

public class Paint : MonoBehaviour
{
    public enum TypePaint
    {
        NoColor,
        HaveColor,
    }

    [SerializeField]
    public ColorCircle colorCircle;
    public GameObject coinObj;
    public GameObject objEffect;
    public TypePaint status;

    public void SetColor(ColorCircleDTO dto)
    {
        colorCircle.SetColor(dto);
    }

    public void ClearTypePaint()
    {
        status = TypePaint.NoColor;
    }

    public void SetStatus()
    {
        status = TypePaint.HaveColor;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
    }

    void InvokeGameOver()
    {
        colorCircle.SetColor(ColorController.s_Instance.GetMainColorDTO());
        // countCircleCreate rises once per normal new level, so from 8 levels onward bonus mode
        // opens instead of game over.
        if (UtilsGame.countCircleCreate >= 8)
        {
            UtilsGame.countCircleCreate = 0;
            GameController.s_Instance.GotoBonusGame();
            return;
        }
        
        GamePlayManager.s_Instance.GameOver();
    }

    void InvokeChangeColor()
    {
        objEffect.gameObject.SetActive(false);
        colorCircle.SetColor(UtilsGame.colorCircleBall);
        GameController.s_Instance.ActionBall();
    }
    
    public void TestPunch()
    {
        // Squashes the great-grandparent to 0.975 height over 0.05 seconds, then restores it.
        var T = transform.parent.parent.parent.transform.DOScaleY(.975f, .05f);
        T.OnComplete(()=>
        {
            transform.parent.parent.parent.transform.DOScaleY(1, .05f);
        });
    }
}
