/*
 * Checks the hero's info panel, heal ability and relic bonuses on the island made by Build. Equip
 * rewrites a slot's item and swaps it into an equipment slot, and OpenInfo presses the info button
 * and returns the panel. The tests compare the panel's formatted texts, the hero's Hp and the
 * ability cooldowns. Slot numbers matter here: 40 takes the weapon, 41 the healing soup, and 42
 * and 44 relics, while backpack slot 3 gives no bonus.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class HeroTests : Island
{
    void Begin()
    {
        // Half a second of frames lets the island's components start before any step.
        Build();
        Frames(0.5f);
    }

    InfoVidget OpenInfo()
    {
        // A new button on every call; pressing it is expected to open the info panel and block
        // interaction.
        var btn = Make<InfoBtn>("InfoBtn", null, ui: true);
        btn.Interaction = Interaction;
        btn.UpState();
        return Interaction.InfoV.GetComponent<InfoVidget>();
    }

    /// <summary>
    /// Only type, name, rank and a quantity of 1 are written, so combat stats set on the slot
    /// beforehand travel with the item through the swap.
    /// </summary>
    void Equip(int from, int to, string type, string name, string rank = "1")
    {
        var item = Slots.AllSlotsItems[from];
        item.Type = type;
        item.Description1 = name;
        item.Description2 = rank;
        item.Quantity = 1;
        Slots.TryToSwap(from, to);
    }

    [Fact]
    public void InfoShowsHpAndTheStickThenTheEquippedWeapon()
    {
        Begin();
        // 30 damage from 100 leaves the 70/100 shown.
        Hero.GetComponent<ThirdPersonCharacter>().GetHitWOAnim(30);
        var info = OpenInfo();
        Assert.Equal(Vector3.zero, Interaction.InfoV.localPosition);
        Assert.False(Interaction.AllowInteraction);
        Assert.Equal("70/100", info.HeroHp.text);
        // The default stick of slot 45: thresholds 70 and 90.
        Assert.Equal("70%|20%|10%", info.SimpleChance.text + "|" + info.NiceChance.text + "|" + info.PerfectChance.text);
        Assert.Equal("1-1|2-3|3-5", info.SimpleAttack.text + "|" + info.NiceAttack.text + "|" + info.PerfectAttack.text);

        // With GoodChance 50 and PerfectChance 80, the shares become 50, 80 - 50 = 30 and 100 - 80
        // = 20 percent.
        var sword = Slots.AllSlotsItems[0];
        sword.GoodChance = 50; sword.PerfectChance = 80;
        sword.SimpleMin = 4; sword.SimpleMax = 6; sword.GoodMin = 8; sword.GoodMax = 10; sword.PerfectMin = 12; sword.PerfectMax = 20;
        Equip(0, 40, "Weapon", "Sword");
        info = OpenInfo();
        Assert.Equal("50%|30%|20%", info.SimpleChance.text + "|" + info.NiceChance.text + "|" + info.PerfectChance.text);
        Assert.Equal("4-6|8-10|12-20", info.SimpleAttack.text + "|" + info.NiceAttack.text + "|" + info.PerfectAttack.text);
        NoErrors();
    }

    [Fact]
    public void HealEatsASoupFromSlot41AndWaitsOutItsCooldown()
    {
        Begin();
        Put(41, "Soup", 2);
        Ui.UpdateHealBtn();
        var btn = Fill(Make<AbilityBtn>("HealBtn", null, ui: true), 1, Known);
        btn.Name = "Heal";
        var hit = Hero.GetComponent<ThirdPersonCharacter>();

        btn.UpState();                      // not hurt: nothing is eaten
        Assert.Equal(2, Slots.AllSlotsItems[41].Quantity);

        hit.GetHitWOAnim(50);
        btn.UpState();
        // Hp rises from 50 by SoupHealValue, one soup is eaten leaving "1", and the cooldown reads
        // 1 right after use.
        Assert.Equal(50 + Abilities.SoupHealValue, HeroStats.Hp);
        Assert.Equal("1", Ui.HealNum.text);
        Assert.Equal(1f, Abilities.GetCooldown("Heal"));
        btn.UpState();                      // still cooling down
        Assert.Equal(1, Slots.AllSlotsItems[41].Quantity);
        // Halfway through the cooldown, the fill sits near 0.5 and the button is at 0.85 scale;
        // once the rest has run, the cooldown is 0 and the scale is back to 1.
        Frames(Abilities.HealCooldown / 2);
        Assert.InRange(btn.Cooldown.material.GetFloat("_CurrentHp"), 0.4f, 0.6f);
        Assert.Equal(0.85f, btn.transform.localScale.x);
        Frames(Abilities.HealCooldown / 2 + 0.1f);
        Assert.Equal(0f, Abilities.GetCooldown("Heal"));
        Assert.Equal(1f, btn.transform.localScale.x);

        btn.UpState();                      // the last soup: Hp is capped, the slot and button empty
        Assert.Equal(100, HeroStats.Hp);
        Assert.Equal("Empty", Slots.AllSlotsItems[41].Type);
        Assert.Equal("", Ui.HealNum.text);
        Frames(Abilities.HealCooldown + 0.1f);
        hit.GetHitWOAnim(10);
        btn.UpState();                      // nothing left to eat
        // From 100, a hit of 10 leaves 90, and the press with no soup left keeps it there.
        Assert.Equal(90, HeroStats.Hp);
        NoErrors();
    }

    [Fact]
    public void EquippedRelicsSetTheBonusesAndRemovedTheyGo()
    {
        Begin();
        // The relic tables are replaced so the expected bonus texts follow from fixed values.
        Abilities.Tambourine1 = new[] { 50, 50, 1, 2, 3, 5, 4, 1, 2, 3 };
        Abilities.Collar3 = new[] { 0, 0, 10, 0, 0, 0, 0, 7, 0, 0 };
        Equip(0, 42, "Relic", "Tambourine", "1");
        Equip(1, 44, "Relic", "Collar", "3");
        Equip(2, 3, "Relic", "Horseshoe", "2");       // in the backpack: no bonus
        HeroStats.Hp = 40;
        var info = OpenInfo();
        Assert.Equal("+11 to Simple damage<br>+2 to Power damage<br>+3 to Tricky damage<br><br>+5% Power hit chance<br>+4% Tricky hit chance<br>", info.Bonuses.text);
        Assert.Equal("8 Simple protection<br>2 Power protection<br>3 Tricky protection<br><br>+50% Healing effect<br>-50% Healing cooldown<br>", info.Bonuses2.text);
        Assert.Equal("61%|25%|14%", info.SimpleChance.text + "|" + info.NiceChance.text + "|" + info.PerfectChance.text);
        Assert.Equal("12-12|4-5|6-8", info.SimpleAttack.text + "|" + info.NiceAttack.text + "|" + info.PerfectAttack.text);

        // The heal is raised by half and its cooldown halved.
        Put(41, "Soup", 1);
        Abilities.ActivateAbility("Heal");
        // With the relics, one soup heals half again, 40 + SoupHealValue × 3 / 2 in integer
        // arithmetic, and the cooldown ends after half of HealCooldown.
        Assert.Equal(40 + Abilities.SoupHealValue * 3 / 2, HeroStats.Hp);
        Frames(Abilities.HealCooldown / 2 + 0.1f);
        Assert.Equal(0f, Abilities.GetCooldown("Heal"));

        // Swapping both relics back into backpack slots 0 and 1 must reset every bonus line to
        // zero.
        Slots.TryToSwap(42, 0);
        Slots.TryToSwap(44, 1);
        info = OpenInfo();
        Assert.Equal("+0 to Simple damage<br>+0 to Power damage<br>+0 to Tricky damage<br><br>+0% Power hit chance<br>+0% Tricky hit chance<br>", info.Bonuses.text);
        Assert.Equal("0 Simple protection<br>0 Power protection<br>0 Tricky protection<br><br>+0% Healing effect<br>-0% Healing cooldown<br>", info.Bonuses2.text);
        NoErrors();
    }

    [Fact]
    public void HealHelperStartsFromTheHerosHp()
    {
        Begin();
        // Hp is lowered before HealHelper is added, so its start reads 40 and passes it on to its
        // HpScript.
        HeroStats.Hp = 40;
        var helper = Add<HealHelper>(HeroStats);
        helper.HpHandler = Fill(Add<HpScript>(Make<Image>("HpBar", null, ui: true)), 1);
        Frames(0.1f);
        Assert.Equal(40, helper.CurrentHp);
        Assert.Equal(40f, helper.HpHandler.CurrentHp);
        NoErrors();
    }
}
