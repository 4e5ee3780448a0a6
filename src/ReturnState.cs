/*
 * Enemy state that walks the agent back to the position recorded in Start, at speed 1, turning
 * toward the path's next corner. It hands over to StandState once within 1 unit. Its trigger
 * callbacks do nothing, and its alert, chase and stand transitions just swap the owner's
 * currentState.
 */
using UnityEngine;
using UnityEngine.AI;

public class ReturnState : IEnemyState
{
	private readonly StatePatternEnemy enemy;

	public ReturnState(StatePatternEnemy statePatternEnemy)
	{
		enemy = statePatternEnemy;
	}

	public void UpdateState()
	{
		// The destination, resume and speed are reapplied every frame this state is current.
		enemy.navMeshAgent.destination = enemy.StartPosition;
		enemy.navMeshAgent.Resume();
		extraRotation();
		enemy.navMeshAgent.speed = 1f;
		if (Vector3.Distance(enemy.StartPosition, enemy.transform.position) <= 1f)
		{
			ToStandState();
		}
	}

	private void extraRotation()
	{
		var moveTarget = enemy.navMeshAgent.steeringTarget - enemy.transform.position;
		// Each frame the body turns by a fraction of the remaining angle equal to
		// ExtraRotationBoost times the frame time. For example, a boost of 5 at 60 fps turns about
		// 8% of the remaining angle per frame.
		enemy.transform.rotation = Quaternion.Slerp(enemy.transform.rotation, Quaternion.LookRotation(moveTarget), enemy.GetComponent<MoveHelper>().ExtraRotationBoost * Time.deltaTime);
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
		enemy.currentState = enemy.alertState;
	}

	public void ToChaseState()
	{
		enemy.currentState = enemy.chaseState;
	}

	public void ToDeadState()
	{
	}

	public void ToStandState()
	{
		enemy.currentState = enemy.standState;
	}

	public void ToReturnState()
	{
		Debug.Log("Can't transition to same state");
	}
}
