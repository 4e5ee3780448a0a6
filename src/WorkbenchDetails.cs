// SKELETON: declarations only, to be written.
using UnityEngine;

public class WorkbenchDetails : MonoBehaviour
{
    public void FormDetails() {}
}
