using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// The chaos lich's danger head: it flies at the hero and hurts it once on contact, then is gone.
/// It also goes when its time is up or the lich dies.
/// </summary>
public class BossDangerHead : MonoBehaviour
{
    private float Speed = 3f;
    private float LifeTime = 8f;

    public int Damage;
    public StatController Enemy;
    public ThirdPersonCharacter Hero;

    void Start()
    {
        Destroy(gameObject, LifeTime);
    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, Hero.transform.position, Speed * Time.deltaTime);
        if (Enemy.IsDead())
        {
            Destroy(gameObject);
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Hero.GetHitWOAnim(Damage);
            Destroy(gameObject);
        }
    }
}
