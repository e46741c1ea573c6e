using Billing;
using UnityEngine;

public class IAPControl : SingletonParent<IAPControl>
{
    /// <summary>
    /// Grants the pack with that product id only when the store answers paid: remove-ads sets NOADS,
    /// a coin pack adds its coins.
    /// </summary>
    public void BuyProductID(string productId)
    {
        if (!Store.Purchase(productId))
        {
            return;
        }
        var pack = IAPConfig.s_Instance.lstPackIAP.Find(p => p.GetIDPlatform() == productId);
        if (pack.typePack == TypeIAPPack.packAds)
        {
            DataGame.s_Instance.NOADS = 1;
        }
        else
        {
            GamePlayManager.s_Instance.COIN += pack.coin;
        }
    }
}
