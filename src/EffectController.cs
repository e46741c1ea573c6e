/*
 * Pools visual effects by category. Start creates each prefab in lstEffect as many times as its
 * InitEffectPool says, hidden and parented here. PlayEffect hands out an idle instance, or grows
 * the pool when all of that category are busy. Every instance, pooled or added later, is kept in
 * lstWasCreate, which the hide methods scan. Timed effects are hidden by a coroutine that checks
 * countAction, so a timer cannot hide a later use of the same instance. s_Instance is set in Awake
 * and points at the last controller to wake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EffectController : MonoBehaviour
{
    public static EffectController s_Instance;
    public List<EffectObject> lstEffect = new List<EffectObject>();
    /// <summary>
    /// Every instance created so far, across all categories; an idle one is recognised by
    /// getAction() returning false.
    /// </summary>
    List<EffectObject> lstWasCreate = new List<EffectObject>();
    public int initAwakeEffect = 5;

    void Awake()
    {
        s_Instance = this;
    }

    void Start()
    {
        foreach (var item in lstEffect)
        {
            for (int i = 0; i < item.InitEffectPool; i++)
            {
                var x = Instantiate(item, Vector3.zero, item.transform.rotation);
                x.transform.SetParent(this.transform);
                x.transform.localScale = Vector3.one;
                x.Hide();
                lstWasCreate.Add(x);
            }
        }
    }

    /// <summary>
    /// Only the first prefab in lstEffect with the category is used. Example: if three pooled
    /// explosions are all busy, a fourth is instantiated at _pos and added to the pool for later
    /// reuse. time is in scaled seconds, and 0 leaves the effect shown until a hide call. Returns
    /// null when no prefab matches.
    /// </summary>
    public GameObject PlayEffect(EffectCategory _effectCategory, Vector3 _pos, float time = 1)
    {
        for (int i = 0; i < lstEffect.Count; i++)
        {
            if (lstEffect[i].effectCategory == _effectCategory)
            {
                bool isNew = false;
                for (int j = 0; j < lstWasCreate.Count; j++)
                {
                    EffectObject _effect = lstWasCreate[j];
                    if (_effect.effectCategory == _effectCategory)
                    {
                        if (!_effect.getAction())
                        {
                            _effect.ActionEffect(_pos);
                            isNew = true;
                            if (time != 0)
                            {
                                StartCoroutine(watingHideEffect(_effect, time));
                            }
                            return _effect.gameObject;
                        }
                    }
                }
                if (!isNew)
                {
                    Debug.LogWarning("PLEASE ADD MORE POOL: " + _effectCategory.ToString());
                    EffectObject _newEffect = Instantiate(lstEffect[i], _pos, lstEffect[i].transform.rotation);
                    _newEffect.ActionEffect(_pos);
                    if (time != 0)
                    {
                        StartCoroutine(watingHideEffect(_newEffect, time));
                    }
                    lstWasCreate.Add(_newEffect);
                    return _newEffect.gameObject;
                }
                break;
            }
        }
        return null;
    }

    /// <summary>
    /// Hides only the first active instance of the category, in pool order.
    /// </summary>
    public void HideEffectOne(EffectCategory _effectCategory)
    {
        for (int i = 0; i < lstWasCreate.Count; i++)
        {
            EffectObject _effect = lstWasCreate[i];
            if (_effect.effectCategory == _effectCategory)
            {
                if (_effect.getAction())
                {
                    lstWasCreate[i].Hide();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Hides every instance of the category, active or not.
    /// </summary>
    public void HideEffectAll(EffectCategory _effectCategory)
    {
        for (int i = 0; i < lstWasCreate.Count; i++)
        {
            if (lstWasCreate[i].effectCategory == _effectCategory)
            {
                lstWasCreate[i].Hide();
            }
        }
    }

    IEnumerator watingHideEffect(EffectObject obj, float time)
    {
        // A use started after this timer (the effect hidden early and reused) keeps its effect.
        int action = obj.countAction;
        yield return new WaitForSeconds(time);
        if (obj.countAction == action)
        {
            obj.Hide();
        }
    }
}
