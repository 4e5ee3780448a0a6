using UnityEngine;

/// <summary>
/// The enemy info popup: the hero's info popup filled from the tapped enemy's weapon and
/// abilities. An enemy's maximum follows its level, so its Hp is shown out of that.
/// </summary>
public class EnemyInfoVidget : InfoVidget
{
    public void FormVidget(WeaponManager weapon, AbilitiesController abilities)
    {
        WeaponMngr = weapon;
        HeroAbilities = abilities;
        FormVidget();
        StatController stats = abilities.GetComponent<StatController>();
        HeroHp.text = stats.Hp + "/" + stats.MaxHp;
    }
}
