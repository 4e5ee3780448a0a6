/*
 * Drops the object to local Y 0 in one second at constant speed. It then spawns Hit at its final
 * position and destroys itself 0.02 s later.
 */
using UnityEngine;
using DG.Tweening;

public class IceFalls : MonoBehaviour
{
	public GameObject Hit;

	void Start()
	{
		transform
	   .DOLocalMoveY(0, 1f)
	   .SetEase(Ease.Linear)
	   .OnComplete(SpawnHit);
	}

	public void SpawnHit()
	{
		var newGO = Instantiate(Hit);
		newGO.transform.position = this.transform.position;
		Destroy(gameObject, 0.02f);
	}
}
