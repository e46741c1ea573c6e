/*
 * Singleton that persists across scene loads. The first instance is kept with DontDestroyOnLoad,
 * and any later instance destroys its own GameObject in Awake, so the copy in a scene loaded again
 * is discarded.
 */
using UnityEngine;

public class SingletonParent<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;
    public static T s_Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    public virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = this as T;
            DontDestroyOnLoad(this);
        }
        else if (this != _instance)
        {
            Destroy(gameObject);
        }
    }
}
