using System.Collections.Generic;
using UnityEngine;

public abstract class AbstractController : MonoBehaviour
{
    // the views shown, the top one last
    protected static List<AbstractController> views = new List<AbstractController>();

    public virtual void Update()
    {
    }

    public abstract void Back(GameObject button);

    public void PushView(AbstractController controller)
    {
        views.Remove(controller);
        views.Add(controller);
    }

    public void Remove()
    {
        views.Remove(this);
        Destroy(this.gameObject);
    }
}
