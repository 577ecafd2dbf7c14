/*
 * Shows a short message under a parent, by default the object tagged PanelRoot, and destroys it
 * after DURATION seconds through Invoke.
 */
using UnityEngine;

public class ToastWidget : MonoBehaviour
{
    // seconds a toast shows
    private const float DURATION = 2f;

    public UILabel label;

    public static float Toast(string msg)
    {
        return Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);
    }

    public static float Toast(GameObject parent, string msg)
    {
        Debug.Log("Toast: " + msg);
        // Without a parent nothing is shown, but the message is still logged and DURATION
        // returned, so callers can time on it either way.
        if (!parent)
        {
            return DURATION;
        }
        GameObject go = (GameObject)Instantiate(Resources.Load("Widget/ToastWidget"));
        go.transform.parent = parent.transform;
        ToastWidget toast = go.GetComponent<ToastWidget>();
        toast.label.text = msg;
        toast.Invoke("Close", DURATION);
        return DURATION;
    }

    private void Close()
    {
        Destroy(this.gameObject);
    }
}
