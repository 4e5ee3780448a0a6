// SKELETON: declarations only, to be written.
using UnityEngine;

public class PlaceItemSwapper : MonoBehaviour
{
    public int Current;
    public void HideAll() {}
    public GameObject[] Objects;
    public void ShowObject(int index) {}
}
