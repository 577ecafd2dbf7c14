/*
 * Base for the prefab widgets. Show and Hide toggle the whole object, and SetDelegate replaces its
 * NGUI click handler, so passing null removes it.
 */
using UnityEngine;

public class AbstractWidget : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Show()
    {
        this.gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void SetDelegate(UIEventListener.VoidDelegate del)
    {
        UIEventListener.Get(this.gameObject).onClick = del;
    }
}
