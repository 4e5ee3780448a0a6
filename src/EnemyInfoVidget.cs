// SKELETON: declarations only, to be written.
using UnityEngine;

public class EnemyInfoVidget : MonoBehaviour
{
    public void FormVidget(WeaponManager weapon, AbilitiesController abilities) {}
}
