using UnityEngine;

/// <summary>
/// The hero's abilities and relic bonuses, on the hero beside its StatController. CheckRelics sums
/// the tables of the relics equipped in slots 42–44 into the Plus/Minus bonuses. The "Heal"
/// ability eats one unit of the Healing item in slot 41 and then waits out its cooldown.
/// </summary>
public class AbilitiesController : MonoBehaviour
{
    public AllSlotsData AllSlots;

    // Hit points given by one unit of each healing item.
    public int JamHealValue = 20;
    public int SoupHealValue = 30;
    public int BananasHealValue = 15;
    public int BerriesHealValue = 10;

    // Seconds the heal ability waits after use, before MinusKdPercent shortens it.
    public float HealCooldown = 10f;

    // Relic tables by rank, read by index: [0] % healing effect, [1] % healing cooldown
    // reduction, [2..4] damage to Simple, Power and Tricky hits, [5] % Power hit chance,
    // [6] % Tricky hit chance, [7..9] Simple, Power and Tricky protection.
    public int[] Tambourine1;
    public int[] Tambourine2;
    public int[] Tambourine3;
    public int[] Collar1;
    public int[] Collar2;
    public int[] Collar3;
    public int[] HorseShoe1;
    public int[] HorseShoe2;
    public int[] HorseShoe3;

    // Sums of the equipped relics. The two heal values are fractions (0.25 is 25%); the chances
    // are whole percents.
    public float PlusHealPercent;
    public float MinusKdPercent;
    public float PlusSimpleDamage;
    public float PlusGoodDamage;
    public float PlusTrickyDamage;
    public float PlusGoodChance;
    public float PlusTrickyChance;
    public float MinusSimpleDamage;
    public float MinusGoodDamage;
    public float MinusTrickyDamage;

    float HealCooldownFull;
    float HealCooldownLeft;

    void Update()
    {
        if (HealCooldownLeft > 0f)
        {
            HealCooldownLeft = Mathf.Max(0f, HealCooldownLeft - Time.deltaTime);
        }
    }

    /// <summary>
    /// Sums the tables of the relics in slots 42–44, each at the rank its Description2 names
    /// ("1" to "3"). Empty relic slots add nothing.
    /// </summary>
    public void CheckRelics()
    {
        PlusHealPercent = 0f;
        MinusKdPercent = 0f;
        PlusSimpleDamage = 0f;
        PlusGoodDamage = 0f;
        PlusTrickyDamage = 0f;
        PlusGoodChance = 0f;
        PlusTrickyChance = 0f;
        MinusSimpleDamage = 0f;
        MinusGoodDamage = 0f;
        MinusTrickyDamage = 0f;

        for (int i = 42; i < 45; i++)
        {
            int[] t = RelicTable(AllSlots.AllSlotsItems[i]);
            if (t == null)
            {
                continue;
            }
            PlusHealPercent += t[0] / 100f;
            MinusKdPercent += t[1] / 100f;
            PlusSimpleDamage += t[2];
            PlusGoodDamage += t[3];
            PlusTrickyDamage += t[4];
            PlusGoodChance += t[5];
            PlusTrickyChance += t[6];
            MinusSimpleDamage += t[7];
            MinusGoodDamage += t[8];
            MinusTrickyDamage += t[9];
        }
    }

    int[] RelicTable(ItemClass item)
    {
        if (item.Type != "Relic")
        {
            return null;
        }
        if (item.Description1 == "Tambourine")
        {
            if (item.Description2 == "1") return Tambourine1;
            if (item.Description2 == "2") return Tambourine2;
            if (item.Description2 == "3") return Tambourine3;
        }
        if (item.Description1 == "Collar")
        {
            if (item.Description2 == "1") return Collar1;
            if (item.Description2 == "2") return Collar2;
            if (item.Description2 == "3") return Collar3;
        }
        if (item.Description1 == "Horseshoe")
        {
            if (item.Description2 == "1") return HorseShoe1;
            if (item.Description2 == "2") return HorseShoe2;
            if (item.Description2 == "3") return HorseShoe3;
        }
        return null;
    }

    /// <summary>
    /// Fires the named ability. "Heal" works only when its cooldown is over and slot 41 holds a
    /// Healing item: it heals by that item's value raised by PlusHealPercent, takes one unit and
    /// starts the cooldown shortened by MinusKdPercent.
    /// </summary>
    public void ActivateAbility(string name)
    {
        if (name == "Heal" && HealCooldownLeft <= 0f)
        {
            ItemClass food = AllSlots.AllSlotsItems[41];
            if (food.Type == "Healing" && food.Quantity > 0)
            {
                GetComponent<StatController>().AddHp(Mathf.RoundToInt(HealValue(food.Description1) * (1f + PlusHealPercent)));
                food.Quantity--;
                HealCooldownFull = HealCooldown * (1f - MinusKdPercent);
                HealCooldownLeft = HealCooldownFull;
                AllSlots.UiCtrl.UpdateHealBtn();
                AllSlots.Refresh();
            }
        }
    }

    int HealValue(string food)
    {
        if (food == "Jam") return JamHealValue;
        if (food == "Soup") return SoupHealValue;
        if (food == "Bananas") return BananasHealValue;
        if (food == "Berries") return BerriesHealValue;
        return 0;
    }

    /// <summary>
    /// The share of the named ability's cooldown still to run: 1 just after use, 0 when ready.
    /// </summary>
    public float GetCooldown(string name)
    {
        if (name == "Heal" && HealCooldownLeft > 0f)
        {
            return HealCooldownLeft / HealCooldownFull;
        }
        return 0f;
    }
}
