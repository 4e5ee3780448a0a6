/*
 * Idle enemy state. It stays still, remembers the last enemy whose collider touches its trigger,
 * and switches to chase when the player enters or stays in the trigger. On chase it adds one
 * follower on the hero, plays the attention sound and puts the remembered ally into chase as well.
 */
using UnityEngine;

public class StandState : IEnemyState
{
	private readonly StatePatternEnemy enemy;

	/// <summary>
	/// This holds only the most recent "Enemy"-tagged collider. It stays set after that ally
	/// leaves, because OnTriggerExit is empty.
	/// </summary>
	private StatePatternEnemy ClosestAlly;

	public StandState(StatePatternEnemy statePatternEnemy)
	{
		enemy = statePatternEnemy;
	}

	public void UpdateState()
	{
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			ToChaseState();
		}
		if (other.gameObject.CompareTag("Enemy"))
		{
			ClosestAlly = other.GetComponent<StatePatternEnemy>();
		}
	}

	public void OnTriggerExit(Collider other)
	{
	}

	public void OnTriggerStay(Collider other)
	{
		// Checking stay as well as enter catches a player who was already inside the trigger when
		// this state became current.
		if (other.gameObject.CompareTag("Player"))
		{
			ToChaseState();
		}
		if (other.gameObject.CompareTag("Enemy"))
		{
			ClosestAlly = other.GetComponent<StatePatternEnemy>();
		}
	}

	public void ToPatrolState()
	{
	}

	public void ToAlertState()
	{
	}

	public void ToChaseState()
	{
		// After this call the owner forwards triggers to the chase state, so the follower count
		// rises once per switch and not on every stay event.
		enemy.Hero.GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter>().ChangeFollowingEnemies(1);
		enemy.AudioEnemyCtrl.AttentionPlay();
		enemy.currentState = enemy.chaseState;

		if (ClosestAlly != null)
		{
			// The ally's state is assigned directly, skipping its own ToChaseState. The ally
			// therefore adds no follower and plays no sound.
			ClosestAlly.currentState = ClosestAlly.chaseState;
		}

	}

	public void ToDeadState()
	{
	}

	public void ToStandState()
	{
		Debug.Log("Can't transition to same state");
	}

	public void ToReturnState() { }
}
