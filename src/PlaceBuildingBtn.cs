// SKELETON: declarations only, to be written.
using UnityEngine;

public class PlaceBuildingBtn : MonoBehaviour
{
    public void Hide() {}
    public void Show() {}
}
