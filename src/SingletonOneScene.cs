/*
 * Per-scene singleton: the first Awake registers itself, and a lookup searches the scene when none
 * is set. A destroyed instance compares equal to null, so a reloaded scene's object is found.
 */
using UnityEngine;

public class SingletonOneScene<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;
    public static T s_Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
            }
            return _instance;
        }
    }

    public virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = this as T;
        }
    }
}
