// SKELETON: declarations only, to be written.
using UnityEngine;

public class EquipmentVidget : MonoBehaviour
{
    public void FormVidget() {}
}
