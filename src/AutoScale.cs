using DG.Tweening;
using UnityEngine;

/// <summary>
/// Scales back to its own size, scaleNormal, from wherever EffectScaleController has set it.
/// </summary>
public class AutoScale : MonoBehaviour
{
    public float scaleNormal = 1;

    public void StartScale()
    {
        transform.DOScale(scaleNormal, 0.25f);
    }
}
