/*
 * Base panel whose Show and Hide toggle its GameObject's active state.
 */
using UnityEngine;

public class Panel : MonoBehaviour
{
    public virtual void Show()
    {
        this.gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        this.gameObject.SetActive(false);
    }
}
