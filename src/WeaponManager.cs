using System.Collections;
using UnityEngine;

/// <summary>
/// The weapon an actor fights with. An enemy's is given by SetWeapon and made current by
/// SetStartWeaponForEnemy; the hero's (Slots set) is the one equipped in slot 40, else the default
/// stick in slot 45. PercentGood and PercentPerfect are thresholds on a 0 to 100 roll.
/// </summary>
public class WeaponManager : MonoBehaviour
{
    public AllSlotsData Slots;
    float[] SetValues = new float[9];
    Hashtable CurrentWeapon = new Hashtable();

    public void SetWeapon(float percentGood, float percentPerfect, float simpleMin, float simpleMax, float goodMin, float goodMax,
        float perfectMin, float perfectMax, float durability)
    {
        SetValues = new float[] { percentGood, percentPerfect, simpleMin, simpleMax, goodMin, goodMax, perfectMin, perfectMax, durability };
    }

    public void SetStartWeaponForEnemy()
    {
        CurrentWeapon = Table(SetValues);
    }

    public Hashtable GetCurrentWeapon()
    {
        if (Slots == null)
        {
            return CurrentWeapon;
        }
        ItemClass w = Slots.AllSlotsItems[40].Type != "Empty" ? Slots.AllSlotsItems[40] : Slots.AllSlotsItems[45];
        return Table(new float[] { w.GoodChance, w.PerfectChance, w.SimpleMin, w.SimpleMax, w.GoodMin, w.GoodMax, w.PerfectMin, w.PerfectMax, w.DurabilityCurrent });
    }

    static Hashtable Table(float[] v)
    {
        Hashtable t = new Hashtable();
        t["PercentGood"] = v[0];
        t["PercentPerfect"] = v[1];
        t["DamageSimpleMin"] = v[2];
        t["DamageSimpleMax"] = v[3];
        t["DamageGoodMin"] = v[4];
        t["DamageGoodMax"] = v[5];
        t["DamagePerfectMin"] = v[6];
        t["DamagePerfectMax"] = v[7];
        t["Durability"] = v[8];
        return t;
    }
}
