// SKELETON: declarations only, to be written.
using UnityEngine;

public class EnergyControl : MonoBehaviour
{
    public int Energy;
    public int IntDeltaPart;
}
