// SKELETON: declarations only, to be written.
using UnityEngine;

public class WorkbenchVidget : MonoBehaviour
{
    public void FormVidget() {}
    public void Refresh() {}
}
