using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// Keeps the living lich facing the hero as it moves and casts, so its cone ray points at the hero.
/// </summary>
public class MoveHelperBoss : MonoBehaviour
{
    public AudioEnemyController AudioEnemyCtrl;
    public ThirdPersonCharacter Hero;
    /// <summary>
    /// The turn's blend factor per second.
    /// </summary>
    public float RotationBoost = 5f;

    void Update()
    {
        if (GetComponent<StatController>().IsDead())
        {
            return;
        }
        Vector3 LookTarget = Hero.transform.position - transform.position;
        LookTarget.y = 0f;
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(LookTarget), RotationBoost * Time.deltaTime);
    }
}
