/*
 * Persists player settings and per-ball values in PlayerPrefs. Each property reads and writes its
 * own key directly, so values survive restarts and no in-memory copy has to be kept in sync. As a
 * SingletonParent it lives across scene loads.
 */
using UnityEngine;

public class DataGame : SingletonParent<DataGame>
{
    private string KEY_BALL = "KEY_BALL";

    public override void Awake()
    {
        base.Awake();
        // Rewritten on every Awake, so ball 0 holds 1 from each launch onward.
        SetBall(0, 1);
    }

    public int GetBall(int id)
    {
        // The key is the prefix plus the id, so id 3 reads "KEY_BALL3"; a ball never set reads 0.
        return PlayerPrefs.GetInt(KEY_BALL + id, 0);
    }

    public void SetBall(int id, int value)
    {
        PlayerPrefs.SetInt(KEY_BALL + id, value);
    }

    public int IDBallSelect
    {
        get
        {
            return PlayerPrefs.GetInt("IDBallSelect", 0);
        }
        set
        {
            PlayerPrefs.SetInt("IDBallSelect", value);
        }
    }
    /// <summary>
    /// SOUND and MUSIC default to 1 and are assigned directly as AudioSource volumes by
    /// SoundControl, so 0 mutes and 1 is full volume.
    /// </summary>
    public int SOUND
    {
        get
        {
            return PlayerPrefs.GetInt("SOUND", 1);
        }
        set
        {
            PlayerPrefs.SetInt("SOUND", value);
        }
    }

    public int MUSIC
    {
        get
        {
            return PlayerPrefs.GetInt("MUSIC", 1);
        }
        set
        {
            PlayerPrefs.SetInt("MUSIC", value);
        }
    }

    public int NOADS
    {
        get
        {
            return PlayerPrefs.GetInt("NOADS", 0);
        }
        set
        {
            PlayerPrefs.SetInt("NOADS", value);
        }
    }

    public int IsRateGame
    {
        get
        {
            return PlayerPrefs.GetInt("IsRateGame", 0);
        }
        set
        {
            PlayerPrefs.SetInt("IsRateGame", value);
        }
    }
}
