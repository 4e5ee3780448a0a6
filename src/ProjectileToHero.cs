/*
 * Tweens a projectile toward a target over a random 0.55 to 0.7 seconds with cubic ease-in. Then
 * Finish plays its particles, hides its mesh and destroys it 0.2 seconds later.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class ProjectileToHero : MonoBehaviour
{
    public ParticleSystem Parts;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void FlyAndDamage(Transform Target)
    {
        transform.DOLocalMove(Target.position, UnityEngine.Random.Range(0.55f, 0.7f), false)
            .OnComplete(Finish).SetEase(Ease.InCubic);
        transform.eulerAngles = new Vector3(-90, 0, 0);
    }

    public void Finish()
    {
        Parts.Play();
        GetComponent<MeshRenderer>().enabled = false;
        Destroy(gameObject, 0.2f);
    }
}
