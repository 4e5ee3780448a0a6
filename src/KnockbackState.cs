using UnityEngine;

/// <summary>
/// A hit enemy is pushed straight away from the hero for a moment, then chases again (the chase
/// finds it dead if the hit took its last Hp).
/// </summary>
public class KnockbackState : IEnemyState
{
    private readonly StatePatternEnemy enemy;

    private float KnockbackTimeOriginal = 0.3f;
    /// <summary>
    /// Units per second of the push.
    /// </summary>
    private float KnockbackSpeed = 3f;

    private float KnockbackTimeCurrent;

    public KnockbackState(StatePatternEnemy statePatternEnemy)
    {
        enemy = statePatternEnemy;
    }

    public void UpdateState()
    {
        enemy.navMeshAgent.isStopped = true;
        Vector3 away = enemy.transform.position - enemy.Hero.position;
        away.y = 0f;
        enemy.transform.position += away.normalized * KnockbackSpeed * Time.deltaTime;
        KnockbackTimeCurrent += Time.deltaTime;
        if (KnockbackTimeCurrent >= KnockbackTimeOriginal)
        {
            ToChaseState();
        }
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
        KnockbackTimeCurrent = 0f;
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
