using UnityEngine;

/// <summary>
/// Sits on a popup panel. Close hides the panel by moving it far off screen, as the other panels
/// are hidden.
/// </summary>
public class OpenPopUp : MonoBehaviour
{
    public void Close()
    {
        GetComponent<RectTransform>().localPosition = new Vector3(0, 9999, 0);
    }
}
