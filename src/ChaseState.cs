// SKELETON: declarations only, to be written.
using UnityEngine;

public class ChaseState : IEnemyState
{
    private readonly StatePatternEnemy enemy;

    public ChaseState(StatePatternEnemy statePatternEnemy)
    {
        enemy = statePatternEnemy;
    }

    public void UpdateState() { }
    public void OnTriggerEnter(Collider other) { }
    public void OnTriggerExit(Collider other) { }
    public void OnTriggerStay(Collider other) { }
    public void ToPatrolState() { }
    public void ToAlertState() { }
    public void ToChaseState() { }
    public void ToDeadState() { }
    public void ToStandState() { }
    public void ToReturnState() { }
}
