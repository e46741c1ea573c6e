/*
 * Toggles sound effects and music from the settings panel. A tap flips DataGame's SOUND or MUSIC
 * flag between 0 and 1, swaps that button's sprite and asks SoundControl to reapply volume. Index
 * 0 of imgBtnSoundMusic is the sound button and index 1 the music button; a flag of 1 shows
 * spOnOff[0] and a flag of 0 shows spOnOff[1].
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelSound : MonoBehaviour
{
    public Image[] imgBtnSoundMusic;
    public Sprite[] spOnOff;
    void Start()
    {
        CheckStart();
    }
    /// <summary>
    /// Sets both button images from the saved flags, so the panel shows the stored settings when it
    /// starts.
    /// </summary>
    void CheckStart()
    {
        if (DataGame.s_Instance.SOUND == 0)
        {
            imgBtnSoundMusic[0].sprite = spOnOff[1];
        }
        else
        {
            imgBtnSoundMusic[0].sprite = spOnOff[0];
        }

        if (DataGame.s_Instance.MUSIC == 0)
        {
            imgBtnSoundMusic[1].sprite = spOnOff[1];
        }
        else
        {
            imgBtnSoundMusic[1].sprite = spOnOff[0];
        }
    }

    public void BtnSound()
    {
        if (DataGame.s_Instance.SOUND == 0)
        {
            DataGame.s_Instance.SOUND = 1;
            imgBtnSoundMusic[0].sprite = spOnOff[0];

        }
        else
        {
            DataGame.s_Instance.SOUND = 0;
            imgBtnSoundMusic[0].sprite = spOnOff[1];

        }
        SoundControl.s_Instance.PlaySoundFX(CATEGORYSOUND.Select);
        // SetVolume runs after the flag has changed, so the new setting takes effect at once.
        SoundControl.s_Instance.SetVolume();
    }
    public void BtnMusic()
    {
        if (DataGame.s_Instance.MUSIC == 0)
        {
            DataGame.s_Instance.MUSIC = 1;
            imgBtnSoundMusic[1].sprite = spOnOff[0];
        }
        else
        {
            DataGame.s_Instance.MUSIC = 0;
            imgBtnSoundMusic[1].sprite = spOnOff[1];
        }

        SoundControl.s_Instance.PlaySoundFX(CATEGORYSOUND.Select);
        SoundControl.s_Instance.SetVolume();
    }
}
