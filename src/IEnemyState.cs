using UnityEngine;

/// <summary>
/// One state of an enemy's state machine; StatePatternEnemy forwards its Update and trigger calls
/// to the current one.
/// </summary>
public interface IEnemyState
{
    void UpdateState();
    void OnTriggerEnter(Collider other);
    void OnTriggerExit(Collider other);
    void OnTriggerStay(Collider other);
    void ToPatrolState();
    void ToAlertState();
    void ToChaseState();
    void ToDeadState();
    void ToStandState();
    void ToReturnState();
}
