using TMPro;
using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Fills the enemy info popup from the tapped enemy's abilities and weapon table, as InfoVidget
/// does for the hero.
/// </summary>
public class EnemyInfoVidget : MonoBehaviour
{
    public TextMeshProUGUI EnemyHp;
    public TextMeshProUGUI Bonuses;
    public TextMeshProUGUI Bonuses2;
    public TextMeshProUGUI SimpleChance;
    public TextMeshProUGUI NiceChance;
    public TextMeshProUGUI PerfectChance;
    public TextMeshProUGUI SimpleAttack;
    public TextMeshProUGUI NiceAttack;
    public TextMeshProUGUI PerfectAttack;
    public RectTransform Pop;

    private Hashtable CurrentWeapon = new Hashtable();

    public void Back()
    {
        Pop.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.1f).SetEase(Ease.InSine);
    }

    public void FormVidget(WeaponManager weapon, AbilitiesController abilities)
    {
        // Pops slightly past 1.5, then Back settles it at 1.5.
        Pop.DOScale(new Vector3(1.52f, 1.52f, 1.52f), 0.1f).OnComplete(Back).SetEase(Ease.OutSine);

        // An enemy's maximum follows its level, so it is shown instead of the hero's fixed 100.
        StatController stats = abilities.GetComponent<StatController>();
        EnemyHp.text = stats.Hp + "/" + stats.MaxHp;
        CurrentWeapon = weapon.GetCurrentWeapon();

        string BonusesTxt = "";
        BonusesTxt += "+" + abilities.PlusSimpleDamage.ToString() + " to Simple damage<br>";
        BonusesTxt += "+" + abilities.PlusGoodDamage.ToString() + " to Power damage<br>";
        BonusesTxt += "+" + abilities.PlusTrickyDamage.ToString() + " to Tricky damage<br><br>";

        BonusesTxt += "+" + abilities.PlusGoodChance.ToString() + "% Power hit chance<br>";
        BonusesTxt += "+" + abilities.PlusTrickyChance.ToString() + "% Tricky hit chance<br>";
        Bonuses.text = BonusesTxt;

        string BonusesTxt2 = "";
        BonusesTxt2 += abilities.MinusSimpleDamage.ToString() + " Simple protection<br>";
        BonusesTxt2 += abilities.MinusGoodDamage.ToString() + " Power protection<br>";
        BonusesTxt2 += abilities.MinusTrickyDamage.ToString() + " Tricky protection<br>";
        Bonuses2.text = BonusesTxt2;

        // The same cumulative thresholds as the hero's: the three chances sum to 100.
        SimpleChance.text = ((float)CurrentWeapon["PercentGood"] - abilities.PlusGoodChance - abilities.PlusTrickyChance).ToString() + "%";
        NiceChance.text = ((float)CurrentWeapon["PercentPerfect"] - (float)CurrentWeapon["PercentGood"] + abilities.PlusGoodChance).ToString() + "%";
        PerfectChance.text = (100f - (float)CurrentWeapon["PercentPerfect"] + abilities.PlusTrickyChance).ToString() + "%";

        SimpleAttack.text = ((float)CurrentWeapon["DamageSimpleMin"] + abilities.PlusSimpleDamage).ToString() + "-" +
            ((float)CurrentWeapon["DamageSimpleMax"] + abilities.PlusSimpleDamage).ToString();
        NiceAttack.text = ((float)CurrentWeapon["DamageGoodMin"] + abilities.PlusGoodDamage).ToString() + "-" +
            ((float)CurrentWeapon["DamageGoodMax"] + abilities.PlusGoodDamage).ToString();
        PerfectAttack.text = ((float)CurrentWeapon["DamagePerfectMin"] + abilities.PlusTrickyDamage).ToString() + "-" +
            ((float)CurrentWeapon["DamagePerfectMax"] + abilities.PlusTrickyDamage).ToString();
    }
}
