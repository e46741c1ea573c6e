/*
 * Persistent holder of the shared panels, plus an internet check that runs a callback only when a
 * test web request succeeds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class UIAllGame : SingletonParent<UIAllGame>
{
    public PanelLoadingGame panelLoading;
    public PanelConfigYesNo panelYesNo;
    public PanelPopupOk panelOk;
    public PanelRateGame panelRateGame;
    public PanelUniTest panelUniTest;
    private bool isCheckInternetProgress = false;

    public void CheckInternet(System.Action action)
    {
        // A call made while a check is pending returns at once, and its action never runs.
        if (isCheckInternetProgress)
        {
            return;
        }
        isCheckInternetProgress = true;
        StartCoroutine(IECheckInternetConnection((isConnected) =>
        {
            if (isConnected)
            {
                action();
            }
            else
            {

            }
            isCheckInternetProgress = false;
        }));
    }

    IEnumerator IECheckInternetConnection(System.Action<bool> action)
    {
        using WWW www = new WWW("http://google.com");
        yield return www;
        // Any request error counts as no connection, and the flag is cleared in both cases.
        if (www.error != null)
        {
            action(false);
        }
        else
        {
            action(true);
        }
    }
}
