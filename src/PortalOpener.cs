// SKELETON: declarations only, to be written.
using UnityEngine;

public class PortalOpener : MonoBehaviour
{
    public void PortalActivate() {}
}
