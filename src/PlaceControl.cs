// SKELETON: declarations only, to be written.
using UnityEngine;

public class PlaceControl : MonoBehaviour
{
    public void OpenBuildVidget(string name, int index) {}
}
