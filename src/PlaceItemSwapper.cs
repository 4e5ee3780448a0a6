using UnityEngine;

/// <summary>
/// The building preview: one preview object per building index (each carries a BuildSensor), of
/// which only the building being placed is shown.
/// </summary>
public class PlaceItemSwapper : MonoBehaviour
{
    /// <summary>
    /// Index of the preview shown last. Placing checks the BuildSensor of Objects[Current].
    /// </summary>
    public int Current;
    public GameObject[] Objects;

    public void HideAll()
    {
        for (int i = 0; i < Objects.Length; i++)
        {
            Objects[i].SetActive(false);
        }
    }

    public void ShowObject(int index)
    {
        // Only one preview is visible at a time.
        HideAll();
        Objects[index].SetActive(true);
        Current = index;
    }
}
