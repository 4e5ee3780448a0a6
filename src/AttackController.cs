// SKELETON: declarations only, to be written.
using UnityEngine;

public class AttackController : MonoBehaviour
{
    public GameObject HpLoss;
}
