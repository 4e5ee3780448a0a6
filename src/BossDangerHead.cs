// SKELETON: declarations only, to be written.
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class BossDangerHead : MonoBehaviour
{
    public int Damage;
    public StatController Enemy;
    public ThirdPersonCharacter Hero;
}
