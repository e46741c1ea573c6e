/*
 * Drives one rotating target circle: it starts the rotation, colours the circle and its paint
 * slots, and picks which slots start coloured or carry coins, using limits from the current level.
 * In normal play every slot takes the main colour and a random set takes the ball colour. In the
 * bonus variant every slot takes the ball colour and a random set is reset for the player to fill.
 * ActionScale steps the circle through the scales listed in GameController, and CreateNewToPlay
 * resets it to the first scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

public class Circle : MonoBehaviour
{
    public AutoRotate autoRotate;
    [SerializeField]
    private List<Paint> lstPaint = new List<Paint>();
    public ColorCircle colorCircle;
    private int id, idColor;

    public GameObject effect;
    /// <summary>
    /// circle start in first game
    /// </summary>
    public void CreateCircleFirst()
    {
        this.gameObject.SetActive(true);
        id = 1;
        CreateCircle(ColorController.s_Instance.GetMainColorDTO());
    }
    public void CreateCircle(ColorCircleDTO dto)
    {
        autoRotate.StartRotate();
        colorCircle.SetColor(dto);
        for (int i = 0; i < lstPaint.Count; i++)
        {
            lstPaint[i].SetColor(dto);
        }
        AIColorPaint();
        // idColor keeps the ball colour id so that ActionScale can recolour the circle with it at
        // scale index 2.
        idColor = UtilsGame.colorCircleBall.id;
    }
    /// <summary>
    /// circle in bonus game
    /// </summary>
    public void CreateCircleBonus()
    {
        DeActiveCoin();
        autoRotate.StartRotate();
        colorCircle.SetColor(UtilsGame.colorCircleBall);
        for (int i = 0; i < lstPaint.Count; i++)
        {
            lstPaint[i].SetColor(UtilsGame.colorCircleBall);
            lstPaint[i].SetStatus();
        }
        AIColorPaintBonus();
    }

    void AIColorPaintBonus()
    {
        // Picking from a copy and removing each pick keeps the chosen slots distinct. The count
        // must not exceed the number of slots, or indexing an empty list throws.
        List<Paint> lstCopyPt = new List<Paint>(lstPaint);

        for (int i = 0; i < GameController.s_Instance.currentLevel.countBallToNextLevel; i++)
        {
            var rd = UnityEngine.Random.Range(0, lstCopyPt.Count);
            lstCopyPt[rd].SetColor(ColorController.s_Instance.GetMainColorDTO());
            lstCopyPt[rd].ClearTypePaint();
            if (lstCopyPt[rd].coinObj)
            {
                lstCopyPt[rd].coinObj.SetActive(true);
            }
            lstCopyPt.Remove(lstCopyPt[rd]);

        }
    }

    void AIColorPaint()
    {
        List<Paint> lstCopyPt = new List<Paint>(lstPaint);

        for (int i = 0; i < GameController.s_Instance.currentLevel.numberPaintInCircle; i++)
        {
            var rd = UnityEngine.Random.Range(0, lstCopyPt.Count);
            lstCopyPt[rd].SetColor(UtilsGame.colorCircleBall);
            lstCopyPt[rd].SetStatus();

            lstCopyPt.Remove(lstCopyPt[rd]);

        }
        // Coins appear in one circle out of four, on slots the loop above did not colour.
        if (UnityEngine.Random.Range(0, 4) == 0)
        {
            // The integer upper bound is exclusive, so with countBallToNextLevel 5 this gives 1 to
            // 4, and the clamp then caps it at 3.
            var rdCount = UnityEngine.Random.Range(1, GameController.s_Instance.currentLevel.countBallToNextLevel);
            rdCount = Mathf.Clamp(rdCount, 1, 3);
            for (int i = 0; i < rdCount; i++)
            {
                var rd = UnityEngine.Random.Range(0, lstCopyPt.Count);
                if (lstCopyPt[rd].coinObj)
                {
                    lstCopyPt[rd].coinObj.SetActive(true);
                }
                lstCopyPt.Remove(lstCopyPt[rd]);
            }
        }

    }
    public void ActionScale()
    {
        id++;
        // id wraps through lstScaleCircle. For example, with three scales, successive calls give
        // 1, 2, 0, 1.
        if (id > GameController.s_Instance.lstScaleCircle.Count - 1)
        {
            id = 0;
        }
        var tweener = transform.DOScale(GameController.s_Instance.lstScaleCircle[id], 0.3f);
        if (id == 1)
        {
            ActivePaint();
        }
        // The callback reads id when the tween ends, so a newer ActionScale call within 0.3 s
        // changes which branch runs.
        tweener.OnComplete(() =>
        {
            if (id == 1)
            {
                effect.gameObject.SetActive(true);
                StartCoroutine(IEDeActiveEffect());
            }
            else
            {
                DeActivePaint();
            }
            if(id == 2)
            {
                colorCircle.SetColor(ColorController.s_Instance.GetColorCircleDTO(idColor));
            }

        });
    }
    public void CreateNewToPlay()
    {
        ActivePaint();
        id = 0;
        transform.localScale = new Vector3(GameController.s_Instance.lstScaleCircle[0],
            GameController.s_Instance.lstScaleCircle[0],
            GameController.s_Instance.lstScaleCircle[0]);
        for (int i = 0; i < lstPaint.Count; i++)
        {
            lstPaint[i].ClearTypePaint();
        }
        CreateCircle(ColorController.s_Instance.GetMainColorDTO());
    }
    private void DeActivePaint()
    {
        for (int i = 0; i < lstPaint.Count; i++)
        {
            lstPaint[i].gameObject.SetActive(false);
            lstPaint[i].coinObj.SetActive(false);
        }
    }
    public void DeActiveCoin()
    {
        for (int i = 0; i < lstPaint.Count; i++)
        {
            lstPaint[i].coinObj.SetActive(false);
        }
    }
    private void ActivePaint()
    {
        for (int i = 0; i < lstPaint.Count; i++)
        {
            lstPaint[i].gameObject.SetActive(true);
        }
    }
    IEnumerator IEDeActiveEffect()
    {
        yield return new WaitForSeconds(0.5f);
        effect.gameObject.SetActive(false);
    }
}
