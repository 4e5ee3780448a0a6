// SKELETON: declarations only, to be written.
using UnityEngine;

public class MoveHelper : MonoBehaviour
{
    public float ExtraRotationBoost;
}
