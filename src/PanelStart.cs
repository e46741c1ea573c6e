/*
 * Starts play: plays the select sound, sets UtilsGame.isStartGame, replaces the start panel and
 * button bar with the main panel, then calls GamePlayManager.StartGame.
 */
using DG.Tweening;
using UnityEngine;

public class PanelStart : MonoBehaviour
{
    public void StartGame()
    {
        SoundControl.s_Instance.PlaySoundFX(CATEGORYSOUND.Select);
        UtilsGame.isStartGame = true;
        UIGamePlay.s_Instance.panelStart.gameObject.SetActive(false);
        UIGamePlay.s_Instance.groupBtn.SetActive(false);
        UIGamePlay.s_Instance.panelMain.gameObject.SetActive(true);
        GamePlayManager.s_Instance.StartGame();
    }
}
