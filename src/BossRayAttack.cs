/*
 * Hits the hero every 0.2 seconds while the hero is inside this ray's trigger, with no start
 * delay, and destroys the ray when Enemy dies.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using TMPro;

public class BossRayAttack : MonoBehaviour
{
	private float DamageTimerOriginal = 0.2f;
	
	public ThirdPersonCharacter Hero;
	public StatController Enemy;

	private float DamageTimerCurrent;
	private bool HeroInRay;
	public int Damage;

	void Start()
	{

	}

	void Update()
	{
		// The timer starts at 0, so the first possible hit comes 0.2 s after spawn.
		DamageTimerCurrent += Time.deltaTime;
        if(DamageTimerCurrent >= DamageTimerOriginal)
        {
			DamageTimerCurrent = 0f;
			if(HeroInRay == true)
	        {
				Hero.GetHitWOAnim(Damage);
	        }
        }
		// Local position is forced to (0, 1, 2) every frame, keeping the ray fixed relative to its
		// parent whatever else moves it.
		transform.localPosition = new Vector3(0f, 1f, 2f);
		if (Enemy.IsDead())
        {
            Destroy(gameObject);
        }
	}

	public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            HeroInRay = false;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            HeroInRay = true;
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            HeroInRay = true;
        }
    }
}
