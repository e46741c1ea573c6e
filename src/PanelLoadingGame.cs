/*
 * Loading screen that loads a scene asynchronously, shows its progress as a fill and a percentage,
 * then deactivates itself once loading finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PanelLoadingGame : MonoBehaviour
{
    public Image imgBackground;
    public Image fillImg;
    public Text loadingText;
    public float timeLoading = 1;

    IEnumerator FadeInAnimate(int idLevel)
    {
        imgBackground.transform.parent.gameObject.SetActive(true);
        fillImg.fillAmount = 0;
        AsyncOperation asyncP = SceneManager.LoadSceneAsync(idLevel);
        while (!asyncP.isDone)
        {
            if (Debug.isDebugBuild)
            {
                UIAllGame.s_Instance.panelUniTest.SetTextDebug(asyncP.progress.ToString());
            }
            // Async progress stops at 0.9 until the scene activates, so dividing by 0.9 maps it to
            // 0 to 100; a progress of 0.45 shows 50%.
            var percentText = (int)(Mathf.Clamp01(asyncP.progress / 0.9f) * 100);
            loadingText.text = percentText.ToString() + "%";
            fillImg.fillAmount = Mathf.Clamp01(asyncP.progress / 0.9f);
            yield return null;
        }
        FadeOut();
    }

    IEnumerator FadeOutAnimate()
    {
        yield return new WaitForSecondsRealtime(0);
        this.gameObject.SetActive(false);
    }

    public void LoadScene(int idLevel)
    {
        loadingText.text = "0%";
        fillImg.fillAmount = 0;
        this.gameObject.SetActive(true);
        // Restores normal time in case PauseGame left it at 0, since timeScale carries over scene
        // loads.
        Time.timeScale = 1;
        StartCoroutine(FadeInAnimate(idLevel));
    }

    void FadeOut()
    {
        StartCoroutine(FadeOutAnimate());
    }
}
