/*
 * Fills a stat panel for the hero: FormVidget pulses Pop2, reads hit points and bonuses from
 * HeroAbilities and the current weapon table from WeaponMngr, then writes bonus lists, hit chances
 * and damage ranges into the text fields. Back1 and Back2 serve as tween completion targets that
 * settle Pop1 and Pop2 at their resting scales.
 */
using TMPro;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class InfoVidget : MonoBehaviour
{
    public TextMeshProUGUI HeroHp;
    public TextMeshProUGUI Bonuses;
    public TextMeshProUGUI UserID;
    public TextMeshProUGUI Bonuses2;
    public TextMeshProUGUI SimpleChance;
    public TextMeshProUGUI NiceChance;
    public TextMeshProUGUI PerfectChance;
    public TextMeshProUGUI SimpleAttack;
    public TextMeshProUGUI NiceAttack;
    public TextMeshProUGUI PerfectAttack;
    public RectTransform Pop1;
    public RectTransform Pop2;
    public AbilitiesController HeroAbilities;
    public WeaponManager WeaponMngr;

    private Hashtable CurrentWeapon = new Hashtable();

    void Start ()
    {
	
	}

    public void Back1()
    {
        Pop1.DOScale(new Vector3(1f, 1f, 1f), 0.1f).SetEase(Ease.InSine);
    }

    public void Back2()
    {
        Pop2.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.1f).SetEase(Ease.InSine);
    }

    public void FormVidget()
    {
        // Pop2 grows to 1.52 over 0.1 seconds, then Back2 eases it back to 1.5, giving a short
        // pulse each time the panel is built.
        Pop2.DOScale(new Vector3(1.52f, 1.52f, 1.52f), 0.1f).OnComplete(Back2).SetEase(Ease.OutSine);

        HeroHp.text = HeroAbilities.GetComponent<StatController>().Hp + "/100";
        // Every key read below must hold a boxed float, because unboxing any other numeric type
        // throws InvalidCastException.
        CurrentWeapon = WeaponMngr.GetCurrentWeapon();

        string BonusesTxt = "";
        BonusesTxt += "+" + HeroAbilities.PlusSimpleDamage.ToString() + " to Simple damage<br>";
        BonusesTxt += "+" + HeroAbilities.PlusGoodDamage.ToString() + " to Power damage<br>";
        BonusesTxt += "+" + HeroAbilities.PlusTrickyDamage.ToString() + " to Tricky damage<br><br>";

        BonusesTxt += "+" + HeroAbilities.PlusGoodChance.ToString() + "% Power hit chance<br>";
        BonusesTxt += "+" + HeroAbilities.PlusTrickyChance.ToString() + "% Tricky hit chance<br>";
 

        Bonuses.text = BonusesTxt;

        string BonusesTxt2 = "";
        BonusesTxt2 += HeroAbilities.MinusSimpleDamage.ToString() + " Simple protection<br>";
        BonusesTxt2 += HeroAbilities.MinusGoodDamage.ToString() + " Power protection<br>";
        BonusesTxt2 += HeroAbilities.MinusTrickyDamage.ToString() + " Tricky protection<br><br>";

        // Fractions become whole percents by truncation, so 0.155 shows as 15%.
        BonusesTxt2 += "+" + (int)(HeroAbilities.PlusHealPercent * 100f) + "% Healing effect<br>";
        BonusesTxt2 += "-" + (int)(HeroAbilities.MinusKdPercent * 100f) + "% Healing cooldown<br>";
        Bonuses2.text = BonusesTxt2;

        

        // The three chances split 100 percent, with bonus chance taken from the simple share: with
        // PercentGood 60, PercentPerfect 90, PlusGoodChance 5 and PlusTrickyChance 2 they read
        // 53%, 35% and 12%.
        SimpleChance.text = ((float)CurrentWeapon["PercentGood"] - HeroAbilities.PlusGoodChance - HeroAbilities.PlusTrickyChance).ToString() + "%";
        NiceChance.text = ((float)CurrentWeapon["PercentPerfect"] - (float)CurrentWeapon["PercentGood"] + HeroAbilities.PlusGoodChance).ToString() + "%";
        PerfectChance.text = (100f - (float)CurrentWeapon["PercentPerfect"] + HeroAbilities.PlusTrickyChance).ToString() + "%";

        string S = "";
        // Each damage range adds the matching flat bonus to both ends, so a 4-8 range with +2
        // shows 6-10.
        S += ((float)CurrentWeapon["DamageSimpleMin"] + HeroAbilities.PlusSimpleDamage).ToString() + "-";
        S += ((float)CurrentWeapon["DamageSimpleMax"] + HeroAbilities.PlusSimpleDamage).ToString();
        SimpleAttack.text = S;

        string N = "";
        N += ((float)CurrentWeapon["DamageGoodMin"] + HeroAbilities.PlusGoodDamage).ToString() + "-";
        N += ((float)CurrentWeapon["DamageGoodMax"] + HeroAbilities.PlusGoodDamage).ToString();
        NiceAttack.text = N;

        string P = "";
        P += ((float)CurrentWeapon["DamagePerfectMin"] + HeroAbilities.PlusTrickyDamage).ToString() + "-";
        P += ((float)CurrentWeapon["DamagePerfectMax"] + HeroAbilities.PlusTrickyDamage).ToString();
        PerfectAttack.text = P;
    }
}
