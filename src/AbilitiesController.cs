// SKELETON: declarations only, to be written.
using UnityEngine;

public class AbilitiesController : MonoBehaviour
{
    public void ActivateAbility(string name) {}
    public int BananasHealValue;
    public int BerriesHealValue;
    public void CheckRelics() {}
    public int[] Collar1;
    public int[] Collar2;
    public int[] Collar3;
    public float GetCooldown(string name) { return default(float); }
    public int[] HorseShoe1;
    public int[] HorseShoe2;
    public int[] HorseShoe3;
    public int JamHealValue;
    public float MinusGoodDamage;
    public float MinusKdPercent;
    public float MinusSimpleDamage;
    public float MinusTrickyDamage;
    public float PlusGoodChance;
    public float PlusGoodDamage;
    public float PlusHealPercent;
    public float PlusSimpleDamage;
    public float PlusTrickyChance;
    public float PlusTrickyDamage;
    public int SoupHealValue;
    public int[] Tambourine1;
    public int[] Tambourine2;
    public int[] Tambourine3;
}
