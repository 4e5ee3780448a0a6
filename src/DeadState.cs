/*
 * Holds a dead enemy in place: each update stops its NavMesh agent, triggers are ignored, and none
 * of its transition methods changes the current state, so this class never leaves the dead state.
 */
using UnityEngine;

/// <summary>
/// The enemy is dead: it stands still for good and no trigger wakes it.
/// </summary>
public class DeadState : IEnemyState
{
    private readonly StatePatternEnemy enemy;

    public DeadState(StatePatternEnemy statePatternEnemy)
    {
        enemy = statePatternEnemy;
    }

    public void UpdateState()
    {
        // The state has no entry hook, so the agent is stopped again every frame.
        enemy.navMeshAgent.isStopped = true;
    }

    public void OnTriggerEnter(Collider other)
    {
    }

    public void OnTriggerExit(Collider other)
    {
    }

    public void OnTriggerStay(Collider other)
    {
    }

    public void ToPatrolState()
    {
    }

    public void ToAlertState()
    {
    }

    public void ToChaseState()
    {
    }

    public void ToDeadState()
    {
        // A repeated death request only logs.
        Debug.Log("Can't transition to same state");
    }

    public void ToStandState()
    {
    }

    public void ToReturnState()
    {
    }
}
