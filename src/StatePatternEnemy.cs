/*
 * Owns one instance of each enemy state and forwards Update and trigger events to whichever is
 * current. The states share this object's agent, hero and start position, and they switch by
 * assigning currentState. The states are built in Awake; Start then makes StandState current and
 * records the spawn point that ReturnState walks back to.
 */
using UnityEngine;
using UnityEngine.AI;

public class StatePatternEnemy : MonoBehaviour
{
	public Transform[] wayPoints;

	public Transform Hero;

	[HideInInspector]
	public Transform chaseTarget;

	public float stayDuration = 2.0f;

	[HideInInspector]
	public IEnemyState currentState;

	[HideInInspector]
	public ChaseState chaseState;

	[HideInInspector]
	public AlertState alertState;

	[HideInInspector]
	public PatrolState patrolState;

	[HideInInspector]
	public DeadState deadState;

	[HideInInspector]
	public StandState standState;

	[HideInInspector]
	public ReturnState returnState;

	[HideInInspector]
	public KnockbackState knockbackState;

	[HideInInspector]
	public NavMeshAgent navMeshAgent;

	public Vector3 StartPosition;

	public AudioEnemyController AudioEnemyCtrl;

	/// <summary>
	/// All states exist after Awake, so from then on currentState, including an ally's, can point
	/// at any of them.
	/// </summary>
	private void Awake()
	{
		chaseState = new ChaseState(this);
		alertState = new AlertState(this);
		patrolState = new PatrolState(this);
		deadState = new DeadState(this);
		standState = new StandState(this);
		returnState = new ReturnState(this);
		knockbackState = new KnockbackState(this);
		// A NavMeshAgent on this object is expected, since ReturnState drives it directly.
		navMeshAgent = GetComponent<NavMeshAgent>();
	}

	private void Start()
	{
		currentState = standState;
		// Overwrites any Inspector value with the actual spawn point.
		StartPosition = transform.position;
	}

	private void Update()
	{
		// No null check is needed here, because Start sets currentState before the first Update.
		currentState.UpdateState();
	}

	private void OnTriggerEnter(Collider other)
	{
		// Trigger events are ignored while no state is set.
		if (currentState != null)
		{
			currentState.OnTriggerEnter(other);
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (currentState != null)
		{
			currentState.OnTriggerExit(other);
		}
	}

	private void OnTriggerStay(Collider other)
	{
		if (currentState != null)
		{
			currentState.OnTriggerStay(other);
		}
	}
}
