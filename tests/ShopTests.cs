/*
 * Tests for the shop panel, opened from the game UI. Purchases go through Store, whose answerPaid
 * flag decides whether a pack is granted; Launch and Dispose both reset that flag. Ball items are
 * unlocked with saved coins and selected through PlayerPrefs-backed DataGame.
 */
using System;
using Billing;
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
    void OpenShop()
    {
        Host.Click("UIGamePlay", "BtnShop");
        // One step lets the shop panel build its items before they are clicked.
        Host.Step();
    }

    [Fact]
    public void BuyButtons_AskTheStoreAndGrantNothingWhenUnpaid()
    {
        Launch(() => PlayerPrefs.SetInt("COIN", 10));
        OpenShop();
        foreach (var button in new[] { "BtnRemoveAds", "BtnBuyPack1", "BtnBuyPack2", "BtnBuyPack3" })
        {
            Host.Click("PanelShop", button);
        }
        foreach (var pack in Enum.GetValues<TypeIAPPack>())
        {
            // Each pack is asked for by its Android id and answered unpaid, since Launch leaves
            // answerPaid false.
            Assert.Contains($"[store] {IAPConfig.s_Instance.GetPackIAP(pack).idAndroid}: unpaid", Output);
        }
        // One purchase sound plays per button even though nothing is granted, so coins and NOADS
        // stay unchanged.
        Assert.Equal(4, Count("[sound] PurchaseSound"));
        Assert.Equal(10, PlayerPrefs.GetInt("COIN"));
        Assert.Equal(0, PlayerPrefs.GetInt("NOADS"));
    }

    [Fact]
    public void PaidAnswer_GrantsEachPack()
    {
        Launch();
        Store.answerPaid = true;
        OpenShop();
        Host.Click("PanelShop", "BtnBuyPack1");
        Host.Click("PanelShop", "BtnBuyPack3");
        // PlayerPrefs starts empty, so the saved coins equal the two packs' sums added together.
        var coins = IAPConfig.s_Instance.GetPackIAP(TypeIAPPack.pack1).coin + IAPConfig.s_Instance.GetPackIAP(TypeIAPPack.pack3).coin;
        Assert.Equal(coins, PlayerPrefs.GetInt("COIN"));
        Assert.Equal(coins.ToString(), UI.txtScore.text);
        Assert.Equal(0, PlayerPrefs.GetInt("NOADS"));
        Host.Click("PanelShop", "BtnRemoveAds");
        Assert.Equal(1, PlayerPrefs.GetInt("NOADS"));
        // Removing ads sets NOADS without adding coins.
        Assert.Equal(coins, PlayerPrefs.GetInt("COIN"));
    }

    [Fact]
    public void RemoveAdsButton_ShowsOnlyWhileAdsAreOn()
    {
        Launch();
        OpenShop();
        Assert.True(UI.panelShop.btnBuyAds.activeSelf);
        // A second Launch in the same test resets state, so the button hides once NOADS is saved.
        Launch(() => PlayerPrefs.SetInt("NOADS", 1));
        OpenShop();
        Assert.False(UI.panelShop.btnBuyAds.activeSelf);
    }

    [Fact]
    public void ShopItems_SelectOwnedBallsAndUnlockLockedOnesForCoins()
    {
        Launch(() => PlayerPrefs.SetInt("COIN", Constraints.coinUnlockBall + 5));
        OpenShop();
        var items = UI.panelShop.lstItemShop;
        // Ball 0 starts selected, and ball 1 shows the question mark because it is locked.
        Assert.True(items[0].objSelect.activeSelf);
        Assert.Same(Manager.spriteQuestionMark, items[1].imgBall.sprite);
        // With coinUnlockBall + 5 coins, unlocking costs coinUnlockBall, leaves 5, marks ball 1
        // owned and moves the selection to it.
        Host.Click("ItemShop1", "BtnItemShop");
        Assert.Equal(5, PlayerPrefs.GetInt("COIN"));
        Assert.Equal(1, DataGame.s_Instance.GetBall(1));
        Assert.Same(Manager.lstSpriteBall[1], items[1].imgBall.sprite);
        Assert.False(items[0].objSelect.activeSelf);
        Assert.True(items[1].objSelect.activeSelf);
        Host.Click("ItemShop0", "BtnItemShop");
        // Selecting an owned ball again charges nothing.
        Host.Click("ItemShop1", "BtnItemShop");
        Assert.Equal(5, PlayerPrefs.GetInt("COIN"));
        Assert.Equal(1, DataGame.s_Instance.IDBallSelect);
        Host.Click("UIGamePlay", "BtnHome");
        StartRun();
        // The selected ball's sprite is used in the next run.
        Assert.Same(Manager.lstSpriteBall[1], Game.ball.mySprite.sprite);
    }

    [Fact]
    public void LockedItem_StaysLockedWithoutEnoughCoins()
    {
        Launch(() => PlayerPrefs.SetInt("COIN", Constraints.coinUnlockBall - 1));
        OpenShop();
        // One coin short of the price, the click changes nothing.
        Host.Click("ItemShop2", "BtnItemShop");
        Assert.Equal(Constraints.coinUnlockBall - 1, PlayerPrefs.GetInt("COIN"));
        Assert.Equal(0, DataGame.s_Instance.GetBall(2));
        Assert.Equal(0, DataGame.s_Instance.IDBallSelect);
        Assert.False(UI.panelShop.lstItemShop[2].objSelect.activeSelf);
    }
}
