using UnityEngine;

public abstract class AbstractController : MonoBehaviour
{
    public virtual void Update()
    {
    }

    public abstract void Back(GameObject button);

    // the shown views are not kept: nothing reads them
    public void PushView(AbstractController controller)
    {
    }

    public void Remove()
    {
        Destroy(this.gameObject);
    }
}
