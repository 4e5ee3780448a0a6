/*
 * Heals Enemy by HealthValue every 2 seconds; it destroys itself when Enemy is dead or when GetHit
 * is called. The death check follows the heal, so one last heal can land on that frame.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using TMPro;

public class BossHealTotem : MonoBehaviour
{
	private float HealthTimerOriginal = 2f;
	
	public StatController Enemy;
	public int HealthValue;

	private float HealthTimerCurrent;

	void Start()
	{

	}

	void Update()
	{
		HealthTimerCurrent += Time.deltaTime;
        if(HealthTimerCurrent >= HealthTimerOriginal)
        {
			HealthTimerCurrent = 0f;
			Enemy.AddHp(HealthValue);
        }
		if (Enemy.IsDead())
        {
            Destroy(gameObject);
        }
	}

	public void GetHit()
	{
		Destroy(gameObject);
	}
}
