using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// The hero got away: the enemy stands and turns round looking for it for stayDuration seconds,
/// then walks back to its start. The hero coming back into its trigger starts the chase again.
/// </summary>
public class AlertState : IEnemyState
{
    private readonly StatePatternEnemy enemy;

    /// <summary>
    /// Degrees per second the enemy turns while it looks around.
    /// </summary>
    private float SearchTurnSpeed = 120f;

    private float SearchTimer;

    public AlertState(StatePatternEnemy statePatternEnemy)
    {
        enemy = statePatternEnemy;
    }

    public void UpdateState()
    {
        enemy.navMeshAgent.isStopped = true;
        enemy.transform.Rotate(0f, SearchTurnSpeed * Time.deltaTime, 0f, Space.Self);
        SearchTimer += Time.deltaTime;
        if (SearchTimer >= enemy.stayDuration)
        {
            ToReturnState();
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            ToChaseState();
        }
    }

    public void OnTriggerExit(Collider other)
    {
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            ToChaseState();
        }
    }

    public void ToPatrolState()
    {
    }

    public void ToAlertState()
    {
        Debug.Log("Can't transition to same state");
    }

    /// <summary>
    /// The enemy follows the hero again, so it counts among its followers again.
    /// </summary>
    public void ToChaseState()
    {
        SearchTimer = 0f;
        enemy.Hero.GetComponent<ThirdPersonCharacter>().ChangeFollowingEnemies(1);
        enemy.AudioEnemyCtrl.AttentionPlay();
        enemy.currentState = enemy.chaseState;
    }

    public void ToDeadState()
    {
    }

    public void ToStandState()
    {
    }

    public void ToReturnState()
    {
        SearchTimer = 0f;
        enemy.currentState = enemy.returnState;
    }
}
