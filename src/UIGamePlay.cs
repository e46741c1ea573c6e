/*
 * Runs the home screen of the gameplay scene as a one-scene singleton. Each bottom tab in lstBtn
 * lights itself up; shop, sound and home also close the other home panels and open their own. Rate
 * and leaderboard only recolor the tabs and leave the panels as they are. On Awake it either goes
 * straight into play when UtilsGame.isRestartGame is set or, if NOADS is 0, schedules an
 * interstitial request followed by a show.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIGamePlay : SingletonOneScene<UIGamePlay>
{
    public GameObject groupBtn;

    public PanelStart panelStart;
    public PanelShop panelShop;
    public PanelSound panelSound;
    public PanelMain panelMain;
    public PanelGamePause panelGamePause;
    public PanelGameOver panelGameOver;
    public PanelNumberBall panelNumberBall;

    public Text txtScore;

    /// <summary>
    /// Tabs by index are 0 shop, 1 rate, 2 home, 3 sound and 4 leaderboard, so the list needs at
    /// least five entries or the tab handlers go out of range.
    /// </summary>
    public List<Image> lstBtn = new List<Image>();
    public Color colorNonSelect;
    public Color colorSelect;

    public override void Awake()
    {
        base.Awake();
        if (UtilsGame.isRestartGame)
        {
            // The flag is cleared before StartGame so that the next load of the scene shows the
            // home screen instead of restarting again.
            UtilsGame.isRestartGame = false;
            panelStart.StartGame();
        }
        else if (DataGame.s_Instance.NOADS == 0)
        {
            // The ad is requested at 1 s and shown at 3 s, which gives it about 2 s to load;
            // Invoke finds the methods by name, so renaming them breaks this without a compile
            // error.
            Invoke("RequestIntertitial", 1f);
            Invoke("ShowInterstitial", 3f);
        }
        SoundControl.s_Instance.SetVolume();
    }

    void RequestIntertitial()
    {
        AdmobControl.s_Instance.RequestInterstitial();
    }

    void ShowInterstitial()
    {
        AdmobControl.s_Instance.ShowInterstitial();
    }

    private void Start()
    {
        SetColorNonSelect();
        // Index 2 is the home tab, the same one BtnHome lights, so the bar opens with home
        // selected.
        lstBtn[2].color = colorSelect;
    }

    public void BtnShop()
    {
        SoundControl.s_Instance.PlaySoundFX(CATEGORYSOUND.Select);
        CloseAllPanelInHome();
        lstBtn[0].color = colorSelect;
        panelShop.gameObject.SetActive(true);
    }

    public void BtnRate()
    {
        SoundControl.s_Instance.PlaySoundFX(CATEGORYSOUND.Select);
        SetColorNonSelect();
        lstBtn[1].color = colorSelect;
        Application.OpenURL($"market://details?id={Application.identifier}");
    }
    public void BtnHome()
    {
        SoundControl.s_Instance.PlaySoundFX(CATEGORYSOUND.Select);
        CloseAllPanelInHome();
        lstBtn[2].color = colorSelect;
        panelStart.gameObject.SetActive(true);
        GamePlayManager.s_Instance.objInGame.gameObject.SetActive(true);
    }

    public void BtnSound()
    {
        SoundControl.s_Instance.PlaySoundFX(CATEGORYSOUND.Select);
        CloseAllPanelInHome();
        lstBtn[3].color = colorSelect;
        panelSound.gameObject.SetActive(true);
    }

    public void BtnLeaderBoard()
    {
        SoundControl.s_Instance.PlaySoundFX(CATEGORYSOUND.Select);
        SetColorNonSelect();
        lstBtn[4].color = colorSelect;
        GameServiceController.s_Instance.ShowLeaderboard();

    }

    /// <summary>
    /// Also hides the in-game objects, which only BtnHome turns back on.
    /// </summary>
    void CloseAllPanelInHome()
    {
        for (int i = 0; i < lstBtn.Count; i++)
        {
            lstBtn[i].color = colorNonSelect;
        }
        GamePlayManager.s_Instance.objInGame.gameObject.SetActive(false);
        panelSound.gameObject.SetActive(false);
        panelStart.gameObject.SetActive(false);
        panelShop.gameObject.SetActive(false);
    }

    void SetColorNonSelect()
    {
        for (int i = 0; i < lstBtn.Count; i++)
        {
            lstBtn[i].color = colorNonSelect;
        }
    }

    void CheckSoundMusicStart()
    {

    }

    public void SetTextCoin(string str)
    {
        txtScore.text = str;
    }
}
