using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A ball in the shop: its sprite when owned, the question mark while locked.
/// </summary>
public class ItemShop : MonoBehaviour
{
    public int idBall;
    public Image imgBall;
    public GameObject objSelect;

    private void Start()
    {
        ShowBall();
        objSelect.SetActive(DataGame.s_Instance.IDBallSelect == idBall);
    }

    void ShowBall()
    {
        imgBall.sprite = DataGame.s_Instance.GetBall(idBall) == 1 ? GamePlayManager.s_Instance.lstSpriteBall[idBall] : GamePlayManager.s_Instance.spriteQuestionMark;
    }

    public void DeactiveObjSelect()
    {
        objSelect.SetActive(false);
    }

    /// <summary>
    /// Selects an owned ball; a locked one is first unlocked for Constraints.coinUnlockBall coins,
    /// and stays locked when fewer are saved.
    /// </summary>
    public void BtnItemShop()
    {
        SoundControl.s_Instance.PlaySoundFX(CATEGORYSOUND.Select);
        if (DataGame.s_Instance.GetBall(idBall) == 0)
        {
            if (GamePlayManager.s_Instance.COIN < Constraints.coinUnlockBall)
            {
                return;
            }
            GamePlayManager.s_Instance.COIN -= Constraints.coinUnlockBall;
            DataGame.s_Instance.SetBall(idBall, 1);
            ShowBall();
        }
        DataGame.s_Instance.IDBallSelect = idBall;
        UIGamePlay.s_Instance.panelShop.DeactiveSelectAllItemShop();
        objSelect.SetActive(true);
    }
}
