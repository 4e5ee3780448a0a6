/*
 * On touching a collider tagged FireballCenter, tells BossFb to explode and then destroys itself.
 */
using UnityEngine;

public class BossFireballBall : MonoBehaviour
{
	public BossFireball BossFb;

	void Start()
	{
	}

	void Update()
	{
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("FireballCenter"))
		{
			BossFb.ExplosionFireball();
			Destroy(gameObject);
		}
	}


}
