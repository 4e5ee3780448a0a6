/*
 * Controls a boss fire wall: after a 1 second delay it starts sparks and fire and becomes
 * damaging, then hits the hero every 0.2 seconds while the hero is inside its trigger. Each frame
 * it fades the material alpha of three children, the place effect, wall and edge, up toward their
 * caps until the end, then down to zero. The end comes when Enemy dies or HideWall is called;
 * HideWall stops the effects and destroys the object one second later. Children 0 to 4 must be the
 * place effect, wall, edge, sparks and local fire, in that order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using TMPro;

public class BossFirewall : MonoBehaviour
{
	private float PlaceEffectAlphaMax = 1f;
	private float WallAlphaMax = 0.32f;
	private float EdgeAlphaMax = 0.32f;
	private float DamageTimerOriginal = 0.2f;
	private float DamageStartTime = 1f;
	private float DeathTime = 1f;
	
	public ThirdPersonCharacter Hero;
	public StatController Enemy;
	
	private Transform PlaceEffect;
    private Transform Wall;
    private Transform Edge;
	
	private ParticleSystem Sparks;
	private ParticleSystem LocalFire;

	private float DamageTimerCurrent;
	private bool HeroInWall;
	public int Damage;
	
	bool IsDamageable;
	bool IsEnd;

	void Start()
	{
		PlaceEffect = transform.GetChild(0);
		Wall = transform.GetChild(1);
		Edge = transform.GetChild(2);
		Sparks = transform.GetChild(3).GetComponent<ParticleSystem>();
		LocalFire = transform.GetChild(4).GetComponent<ParticleSystem>();
		StartCoroutine(StartDamage(DamageStartTime));
	}
	
	void Update()
	{
		// The wall hides once the boss is dead.
		if (IsEnd == false && Enemy.IsDead())
		{
			// HideWall sets IsEnd, so this check keeps it from running again on later frames.
			HideWall();
		}
		// The timer runs before the wall is damaging too; those ticks simply do nothing. At 60 fps
		// a tick comes about every 12 frames.
		DamageTimerCurrent += Time.deltaTime;
        if(DamageTimerCurrent >= DamageTimerOriginal)
        {
			DamageTimerCurrent = 0f;
			if(HeroInWall == true && IsDamageable == true)
	        {
				Debug.Log(Damage);
				Hero.GetHitWOAnim(Damage);
	        }
        }
		if(IsEnd == false)
		{
			// Alpha rises by deltaTime per frame; the cap is checked before adding, so the last
			// step can pass it, e.g. 0.31 plus a 60 fps step gives about 0.327.
			if (PlaceEffect.GetComponent<Renderer>().material.GetColor("_Color").a < PlaceEffectAlphaMax)
			{
				Color temp = PlaceEffect.GetComponent<Renderer>().material.GetColor("_Color");
				temp.a += Time.deltaTime;
				PlaceEffect.GetComponent<Renderer>().material.SetColor("_Color", temp);
			}
			if (Wall.GetComponent<Renderer>().material.GetColor("_Color").a < WallAlphaMax)
			{
				Color temp = Wall.GetComponent<Renderer>().material.GetColor("_Color");
				temp.a += Time.deltaTime ;
				Wall.GetComponent<Renderer>().material.SetColor("_Color",temp);
			}
			if (Edge.GetComponent<Renderer>().material.GetColor("_Color").a < EdgeAlphaMax)
			{
				Color temp = Edge.GetComponent<Renderer>().material.GetColor("_Color");
				temp.a += Time.deltaTime;
				Edge.GetComponent<Renderer>().material.SetColor("_Color",temp);
			}
		}
		else
		{
			if (PlaceEffect.GetComponent<Renderer>().material.GetColor("_Color").a > 0f)
			{
				Color temp = PlaceEffect.GetComponent<Renderer>().material.GetColor("_Color");
				// The place effect fades 1.2 times faster, so from alpha 1 it takes about 0.83 s,
				// within the one second before the object is destroyed.
				temp.a -= Time.deltaTime*1.2f;
				PlaceEffect.GetComponent<Renderer>().material.SetColor("_Color", temp);
			}
			else
			{
				// Once alpha reaches zero or below it is pinned to 0, removing any negative
				// overshoot from the last step.
				Color temp = PlaceEffect.GetComponent<Renderer>().material.GetColor("_Color");
				temp.a = 0;
				PlaceEffect.GetComponent<Renderer>().material.SetColor("_Color", temp);
			}
			if (Wall.GetComponent<Renderer>().material.GetColor("_Color").a > 0f)
			{
				Color temp = Wall.GetComponent<Renderer>().material.GetColor("_Color");
				temp.a -= Time.deltaTime ;
				Wall.GetComponent<Renderer>().material.SetColor("_Color",temp);
			}
			else
			{
				Color temp = Wall.GetComponent<Renderer>().material.GetColor("_Color");
				temp.a = 0;
				Wall.GetComponent<Renderer>().material.SetColor("_Color", temp);
			}
			if (Edge.GetComponent<Renderer>().material.GetColor("_Color").a > 0f)
			{
				Color temp = Edge.GetComponent<Renderer>().material.GetColor("_Color");
				temp.a -= Time.deltaTime ;
				Edge.GetComponent<Renderer>().material.SetColor("_Color",temp);
			}
			else
			{
				Color temp = Edge.GetComponent<Renderer>().material.GetColor("_Color");
				temp.a = 0;
				Edge.GetComponent<Renderer>().material.SetColor("_Color", temp);
			}
		}
	}
	
	public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            HeroInWall = false;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            HeroInWall = true;
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            HeroInWall = true;
        }
    }
	
	private IEnumerator StartDamage(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
		Sparks.Play();
		LocalFire.Play();
		IsDamageable = true;
	}
	
	public void HideWall()
	{
		// Stopping coroutines keeps a pending StartDamage from turning damage and effects back on
		// after the wall ends.
		StopAllCoroutines();
		IsDamageable = false;
		Sparks.Stop();
		LocalFire.Stop();
		IsEnd = true;
		// The object lingers for DeathTime so the fade-out can play.
		Destroy(gameObject, DeathTime);
	}

}
