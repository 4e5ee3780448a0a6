/*
 * Runs a boss fireball: Update moves the ball child toward the center child at 2 units per second
 * while this object's trigger tracks whether the player is inside. When the ball reaches the
 * center, BossFireballBall calls ExplosionFireball, which swaps the place effect for the
 * explosion, damages Hero if the player is inside, and destroys the object after 2 seconds. Start
 * relies on child order: center, ball, place effect, explosion.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class BossFireball : MonoBehaviour
{	
	private float Speed = 2f;
	private float TimeToDestroy = 2f;
	
	private ParticleSystem PlaceEffect;
	private ParticleSystem ExplosionEffect;
	private Transform PlaceCenter;
	private Transform Ball;
	public ThirdPersonCharacter Hero;
	public int Damage;
	private bool IsPlayerInside;
		
	void Start()
	{
		PlaceEffect = transform.GetChild(2).GetChild(0).GetComponent<ParticleSystem>();
		PlaceCenter = transform.GetChild(0);
		Ball = transform.GetChild(1);
		ExplosionEffect = transform.GetChild(3).GetChild(0).GetComponent<ParticleSystem>();
	
		Ball.GetComponent<BossFireballBall>().BossFb = this;
	}

	void Update()
	{
		// The ball is destroyed on impact, which ends the movement.
		if(Ball != null)
		{
			float step = Speed * Time.deltaTime;
			Ball.position = Vector3.MoveTowards(Ball.position, PlaceCenter.position, step);
		}
	}
	
	public void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			IsPlayerInside = false;
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			IsPlayerInside = true;
		}
	}
	public void OnTriggerStay(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			IsPlayerInside = true;
		}
	}
		
	public void ExplosionFireball()
	{
		PlaceEffect.Stop();
		ExplosionEffect.Play();
		if(IsPlayerInside == true)
		{
			Hero.GetHitWOAnim(Damage);
		}
		Destroy(gameObject, TimeToDestroy);
	}
	
	
}
