using System.Collections;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// An actor's melee hit. While its owner fights, Attack hits the target once every
/// AttackTimerOriginal seconds when it is within AttackRange; the damage is rolled from the
/// actor's WeaponManager and its number is shown with the HpLoss prefab.
/// </summary>
public class AttackController : MonoBehaviour
{
    public GameObject HpLoss;
    /// <summary>
    /// Seconds between two hits.
    /// </summary>
    public float AttackTimerOriginal = 1f;
    public float AttackRange = 1.5f;

    private float AttackTimerCurrent;

    void Update()
    {
        AttackTimerCurrent += Time.deltaTime;
    }

    /// <summary>
    /// Called every frame of a fight. A rested actor hits at once when the target comes within
    /// reach; the hero takes the hit through its controller, any other actor on its StatController.
    /// </summary>
    public void Attack(Transform target)
    {
        if (Vector3.Distance(transform.position, target.position) > AttackRange || AttackTimerCurrent < AttackTimerOriginal)
        {
            return;
        }
        AttackTimerCurrent = 0f;

        // PercentGood and PercentPerfect are thresholds on a 0 to 100 roll: below the first the
        // hit is simple, below the second good, else perfect.
        Hashtable Weapon = GetComponent<WeaponManager>().GetCurrentWeapon();
        float Roll = Random.Range(0f, 100f);
        string Kind = "Simple";
        if (Roll >= (float)Weapon["PercentGood"])
        {
            Kind = "Good";
        }
        if (Roll >= (float)Weapon["PercentPerfect"])
        {
            Kind = "Perfect";
        }
        int Damage = Mathf.RoundToInt(Random.Range((float)Weapon["Damage" + Kind + "Min"], (float)Weapon["Damage" + Kind + "Max"]));

        ThirdPersonCharacter Hero = target.GetComponent<ThirdPersonCharacter>();
        if (Hero != null)
        {
            Hero.GetHitWOAnim(Damage);
        }
        else
        {
            target.GetComponent<StatController>().TakeDamage(Damage);
        }

        // A perfect hit shows at once in red, the others after a short delay.
        GameObject Shown = Instantiate(HpLoss);
        if (Kind == "Perfect")
        {
            Shown.GetComponent<ShowSomeDamage>().ActivateCrit(Damage.ToString(), new Color(1f, 0f, 0f), target.position);
        }
        else
        {
            Shown.GetComponent<ShowSomeDamage>().Activate(Damage.ToString(), Kind == "Good" ? new Color(1f, 0.8f, 0f) : Color.white, target.position);
        }
    }
}
