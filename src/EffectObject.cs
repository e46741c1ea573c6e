using UnityEngine;

/// <summary>
/// A pooled effect of EffectController; it is in use while its object is shown.
/// </summary>
public class EffectObject : MonoBehaviour
{
    public EffectCategory effectCategory;
    public int InitEffectPool = 3;
    public int countAction { get; private set; }

    public bool getAction()
    {
        return gameObject.activeSelf;
    }

    public void ActionEffect(Vector3 pos)
    {
        transform.position = pos;
        gameObject.SetActive(true);
        countAction++;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
