/*
 * Plays sound through three AudioSources by index: 0 for one-shot effects, 1 for music and 2 for a
 * looping track, which the music stop, pause and unpause calls also cover. Volumes come from
 * DataGame's SOUND and MUSIC values. Clips are found either by position, where a CATEGORYSOUND
 * value must match an entry's index in lstSoundObject, or by searching for a matching category.
 */
using UnityEngine;

public class SoundControl : SingletonParent<SoundControl>
{
    public AudioClip[] lstSoundClip;
    public AudioSource[] lstAudioSound;
    public SoundObject[] lstSoundObject;
    private float soundPitch;

    public override void Awake()
    {
        base.Awake();
        // Rebuilds lstSoundClip in lstSoundObject order, replacing anything set in the inspector,
        // so PlaySoundFX can index it by category value.
        lstSoundClip = new AudioClip[lstSoundObject.Length];
        for (int i = 0; i < lstSoundObject.Length; i++)
        {
            lstSoundClip[i] = lstSoundObject[i].audioClip;
        }
    }

    public void StopAllMusic()
    {
        lstAudioSound[1].Stop();
        lstAudioSound[2].Stop();
    }

    public void PauseAllMusic()
    {
        lstAudioSound[1].Pause();
        lstAudioSound[2].Pause();
    }

    public void UnPauseAllMusic()
    {
        lstAudioSound[1].volume = DataGame.s_Instance.MUSIC;
        lstAudioSound[2].volume = DataGame.s_Instance.MUSIC;
        // Paused sources report not playing, so they are unpaused first; only stopped music starts
        // again from the beginning.
        lstAudioSound[1].UnPause();
        lstAudioSound[2].UnPause();
        if (!lstAudioSound[1].isPlaying)
        {
            lstAudioSound[1].Play();
            lstAudioSound[2].Play();
        }
    }

    public void PlaySoundFX(CATEGORYSOUND _CategorySound)
    {
        lstAudioSound[0].volume = DataGame.s_Instance.SOUND;
        lstAudioSound[0].PlayOneShot(lstSoundClip[(int)_CategorySound]);
    }

    public void PlaySoundFXLoop(CATEGORYSOUND _CategorySound)
    {
        // Indexes by category value, unlike PlayMusicMX, and leaves source 2's volume as it was.
        lstAudioSound[2].clip = lstSoundObject[(int)_CategorySound].audioClip;
        lstAudioSound[2].Play();
    }

    public void StopSoundFXLoop()
    {
        lstAudioSound[2].Stop();
    }

    public void PlayMusicMX(CATEGORYSOUND _CategoryMusic, int indexPlay = 1)
    {
        lstAudioSound[indexPlay].volume = DataGame.s_Instance.MUSIC;
        // Plays the first entry with the category. With no match, the source keeps its clip and
        // state and only its volume changes.
        for (int i = 0; i < lstSoundObject.Length; i++)
        {
            if (lstSoundObject[i].CategorySound == _CategoryMusic)
            {
                lstAudioSound[indexPlay].clip = lstSoundObject[i].audioClip;
                lstAudioSound[indexPlay].Play();
                break;
            }
        }
    }

    public void SetVolume()
    {
        lstAudioSound[0].volume = DataGame.s_Instance.SOUND;
        lstAudioSound[1].volume = DataGame.s_Instance.MUSIC;
    }

    public void SetVolumnSound(int vol)
    {
        lstAudioSound[0].volume = vol;
    }

    public void SetVolumnMusic(int vol)
    {
        lstAudioSound[1].volume = vol;
    }

    public void StopMusic(int index)
    {
        lstAudioSound[index].Stop();
    }

    public void PauseMusic(int index)
    {
        lstAudioSound[index].Pause();
    }

    public void ResumeMusic(int index)
    {
        lstAudioSound[index].UnPause();
    }

    public void PlayMXGamePlayRandom()
    {

    }

    public void SetPitch(float pitch)
    {
        // Moves at most 2 pitch units per second, so this must be called each frame to glide; from
        // the starting 0, reaching 1 takes half a second.
        soundPitch = Mathf.MoveTowards(soundPitch, pitch, Time.deltaTime * 2);
        soundPitch = Mathf.Clamp(soundPitch, -3, 3);
        lstAudioSound[1].pitch = soundPitch;
    }
}


[System.Serializable]
public class SoundObject
{
    public string name;
    public CATEGORYSOUND CategorySound;
    public AudioClip audioClip;
    public bool loop;
    public float volumeScale = 1f;
}
