/*
 * Each time this is enabled, it sets every listed AutoScale to scale 5 and then starts them one
 * after another, 0.25 scaled seconds apart. With four entries, the last starts 0.75 seconds after
 * the first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EffectScaleController : SingletonOneScene<EffectScaleController>
{
    public List<AutoScale> lstAutoScale = new List<AutoScale>();

    private void OnEnable()
    {
        for (int i = 0; i < lstAutoScale.Count; i++)
        {
            lstAutoScale[i].transform.localScale = new Vector3(5, 5, 5);
        }
        StartEff();
    }

    [ContextMenu("StartEff")]
    public void StartEff()
    {
        StartCoroutine(IEEffect());
    }

    IEnumerator IEEffect()
    {
        for (int i = 0; i < lstAutoScale.Count; i++)
        {
            lstAutoScale[i].StartScale();
            yield return new WaitForSeconds(.25f);
        }
    }
}
