/*
 * Drives the shop panel. The remove-ads button is shown only while DataGame's NOADS flag is 0.
 * Each buy button plays the purchase sound, gets its pack's platform product id from IAPConfig and
 * passes it to IAPControl to buy.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelShop : MonoBehaviour
{
    public GameObject btnBuyAds;
    public List<ItemShop> lstItemShop = new List<ItemShop>();

    /// <summary>
    /// Clears the selection mark on every listed shop item; an empty list does nothing.
    /// </summary>
    public void DeactiveSelectAllItemShop()
    {
        for (int i = 0; i < lstItemShop.Count; i++)
        {
            lstItemShop[i].DeactiveObjSelect();
        }
    }
    private void Start()
    {
        // This check runs only once in Start, so a purchase made while the panel is open does not
        // hide the button from this code.
        if (DataGame.s_Instance.NOADS == 0)
        {
            btnBuyAds.gameObject.SetActive(true);
        }
        else
        {
            btnBuyAds.gameObject.SetActive(false);
        }
    }
    public void BtnRemoveAds()
    {
        SoundControl.s_Instance.PlaySoundFX(CATEGORYSOUND.PurchaseSound);
        IAPControl.s_Instance.BuyProductID(IAPConfig.s_Instance.GetPackIAP(TypeIAPPack.packAds).GetIDPlatform());
    }

    public void BtnBuyPack1()
    {
        SoundControl.s_Instance.PlaySoundFX(CATEGORYSOUND.PurchaseSound);
        IAPControl.s_Instance.BuyProductID(IAPConfig.s_Instance.GetPackIAP(TypeIAPPack.pack1).GetIDPlatform());
    }
    public void BtnBuyPack2()
    {
        SoundControl.s_Instance.PlaySoundFX(CATEGORYSOUND.PurchaseSound);
        IAPControl.s_Instance.BuyProductID(IAPConfig.s_Instance.GetPackIAP(TypeIAPPack.pack2).GetIDPlatform());
    }
    public void BtnBuyPack3()
    {
        SoundControl.s_Instance.PlaySoundFX(CATEGORYSOUND.PurchaseSound);
        IAPControl.s_Instance.BuyProductID(IAPConfig.s_Instance.GetPackIAP(TypeIAPPack.pack3).GetIDPlatform());
    }
}
