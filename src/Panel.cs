using UnityEngine;

public class Panel : MonoBehaviour
{
    /// <summary>
    /// Show and Hide only toggle activation; subclasses may override them.
    /// </summary>
    public Panel() { }

    public virtual void Show()
    {
        this.gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        this.gameObject.SetActive(false);
    }
}
