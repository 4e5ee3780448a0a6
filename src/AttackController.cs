using System.Collections;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// An actor's melee hit. While its owner fights, Attack hits the target once every
/// AttackTimerOriginal seconds when it is within AttackRange; the damage is rolled from the
/// actor's WeaponManager, changed by the relics of both sides, and shown with the HpLoss prefab.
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
        // hit is simple, below the second good, else perfect. The attacker's relics move them as
        // InfoVidget shows: the Power and Tricky chances come off the simple range, the Tricky
        // chance off the good range as well.
        Hashtable Weapon = GetComponent<WeaponManager>().GetCurrentWeapon();
        AbilitiesController Bonus = GetComponent<AbilitiesController>();
        AbilitiesController Guard = target.GetComponent<AbilitiesController>();
        float GoodFrom = (float)Weapon["PercentGood"];
        float PerfectFrom = (float)Weapon["PercentPerfect"];
        if (Bonus != null)
        {
            GoodFrom -= Bonus.PlusGoodChance + Bonus.PlusTrickyChance;
            PerfectFrom -= Bonus.PlusTrickyChance;
        }
        float Roll = Random.Range(0f, 100f);
        string Kind = "Simple";
        if (Roll >= GoodFrom)
        {
            Kind = "Good";
        }
        if (Roll >= PerfectFrom)
        {
            Kind = "Perfect";
        }
        // Simple, Good and Perfect hits are the relics' Simple, Power and Tricky kinds: the
        // attacker adds its damage of the kind, the target takes its protection off, never below 0.
        float Amount = Random.Range((float)Weapon["Damage" + Kind + "Min"], (float)Weapon["Damage" + Kind + "Max"]);
        if (Bonus != null)
        {
            Amount += Kind == "Simple" ? Bonus.PlusSimpleDamage : Kind == "Good" ? Bonus.PlusGoodDamage : Bonus.PlusTrickyDamage;
        }
        if (Guard != null)
        {
            Amount -= Kind == "Simple" ? Guard.MinusSimpleDamage : Kind == "Good" ? Guard.MinusGoodDamage : Guard.MinusTrickyDamage;
        }
        int Damage = Mathf.Max(0, Mathf.RoundToInt(Amount));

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
