/*
 * Each frame moves the enemy toward its current waypoint and advances the index once the agent is
 * within stopping distance. A Player-tagged collider in the trigger hands the enemy to the chase
 * state.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// The enemy walks its wayPoints in turn, round and round, until the hero enters its trigger.
/// </summary>
public class PatrolState : IEnemyState
{
    private readonly StatePatternEnemy enemy;

    /// <summary>
    /// Index into enemy.wayPoints of the point being walked to; it starts at 0.
    /// </summary>
    private int NextWayPoint;

    public PatrolState(StatePatternEnemy statePatternEnemy)
    {
        enemy = statePatternEnemy;
    }

    public void UpdateState()
    {
        enemy.navMeshAgent.destination = enemy.wayPoints[NextWayPoint].position;
        enemy.navMeshAgent.isStopped = false;
        if (enemy.navMeshAgent.remainingDistance <= enemy.navMeshAgent.stoppingDistance)
        {
            // Wraps past the last waypoint: with three points the index runs 0, 1, 2, 0.
            NextWayPoint = (NextWayPoint + 1) % enemy.wayPoints.Length;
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
        // Stay also catches a hero already inside the trigger when this state becomes current,
        // since Enter does not fire again for it.
        if (other.gameObject.CompareTag("Player"))
        {
            ToChaseState();
        }
    }

    public void ToPatrolState()
    {
        Debug.Log("Can't transition to same state");
    }

    public void ToAlertState()
    {
        enemy.currentState = enemy.alertState;
    }

    public void ToChaseState()
    {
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
    }
}
