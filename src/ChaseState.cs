using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// The enemy runs at the hero and hits it with its AttackController when in reach. It leaves the
/// chase when the hero gets out of its trigger (alert) or when its Hp is gone (dead); leaving lowers
/// the hero's count of followers that the way in raised.
/// </summary>
public class ChaseState : IEnemyState
{
    private readonly StatePatternEnemy enemy;

    public ChaseState(StatePatternEnemy statePatternEnemy)
    {
        enemy = statePatternEnemy;
    }

    /// <summary>
    /// Every frame re-aims the agent at the hero at twice the walk home's speed and lets the
    /// AttackController hit when the hero is within reach.
    /// </summary>
    public void UpdateState()
    {
        if (enemy.GetComponent<StatController>().IsDead())
        {
            ToDeadState();
            return;
        }
        enemy.navMeshAgent.destination = enemy.Hero.position;
        enemy.navMeshAgent.isStopped = false;
        enemy.navMeshAgent.speed = 2f;
        enemy.GetComponent<AttackController>().Attack(enemy.Hero);
    }

    public void OnTriggerEnter(Collider other)
    {
    }

    /// <summary>
    /// The hero has got away: the enemy stops and looks around.
    /// </summary>
    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            ToAlertState();
        }
    }

    public void OnTriggerStay(Collider other)
    {
    }

    public void ToPatrolState()
    {
    }

    public void ToAlertState()
    {
        enemy.Hero.GetComponent<ThirdPersonCharacter>().ChangeFollowingEnemies(-1);
        enemy.currentState = enemy.alertState;
    }

    public void ToChaseState()
    {
        Debug.Log("Can't transition to same state");
    }

    public void ToDeadState()
    {
        enemy.Hero.GetComponent<ThirdPersonCharacter>().ChangeFollowingEnemies(-1);
        enemy.currentState = enemy.deadState;
    }

    public void ToStandState()
    {
    }

    public void ToReturnState()
    {
    }
}
