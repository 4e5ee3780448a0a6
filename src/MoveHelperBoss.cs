// SKELETON: declarations only, to be written.
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class MoveHelperBoss : MonoBehaviour
{
    public AudioEnemyController AudioEnemyCtrl;
    public ThirdPersonCharacter Hero;
}
