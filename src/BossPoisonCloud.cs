/*
 * Runs a boss poison cloud that lives 5 seconds: after 1 second it starts its particles and
 * becomes damaging, then hits the hero every 0.2 seconds while the hero is inside its trigger. At
 * 5 seconds the particles stop and the object is destroyed 2 seconds later; it is destroyed at
 * once if Enemy dies. Child 0 must hold the sparks and child 1 the fire particle system.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using TMPro;

public class BossPoisonCloud : MonoBehaviour
{
	private float CloudLifeTime = 5f;
	private float StartDamageOriginal = 1f;
	private float DamageTimerOriginal = 0.2f;
	
	public ThirdPersonCharacter Hero;
	public StatController Enemy;
	ParticleSystem Sparks;
	ParticleSystem Fire;
	
	private float StartDamageCurrent;
	private float DamageTimerCurrent;
	private bool HeroInCloud;
	public int Damage;
	
	bool IsDamageable;

	void Start()
	{
		Sparks = transform.GetChild(0).GetComponent<ParticleSystem>();
		Fire = transform.GetChild(1).GetComponent<ParticleSystem>();
		StartCoroutine(StartDamage(StartDamageOriginal));
		StartCoroutine(CloudHide(CloudLifeTime));
	}
	
	void Update()
	{
		// Damage has two 1 second gates, this Update timer and IsDamageable from the coroutine, so
		// the first possible hit lands about 0.2 s after the cloud turns on.
		StartDamageCurrent += Time.deltaTime;
		if(StartDamageCurrent >= StartDamageOriginal)
		{
			DamageTimerCurrent += Time.deltaTime;
			if(DamageTimerCurrent >= DamageTimerOriginal)
	        {
				DamageTimerCurrent = 0f;
				if(HeroInCloud == true && IsDamageable == true)
		        {
					Hero.GetHitWOAnim(Damage);
		        }
	        }
		}
		if (Enemy.IsDead())
        {
            Destroy(gameObject);
        }
	}
	
	public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            HeroInCloud = false;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            HeroInCloud = true;
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            HeroInCloud = true;
        }
    }
	
	private IEnumerator StartDamage(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
		Sparks.Play();
		Fire.Play();
		IsDamageable = true;
    }

	private IEnumerator CloudHide(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
		Sparks.Stop();
		Fire.Stop();
		Destroy(this.gameObject, 2f);
    }
}
