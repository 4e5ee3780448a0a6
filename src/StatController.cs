using UnityEngine;

/// <summary>
/// Hit points and level of a living actor: the hero, a skeleton or a boss. Hp never drops below 0,
/// and the actor is dead at 0.
/// </summary>
public class StatController : MonoBehaviour
{
    public int Hp = 100;
    public int MaxHp = 100;
    public int Lvl = 1;
    // An enemy's hit points per level; SetLvl gives it Lvl times this.
    public int HpPerLvl = 10;
    // The HP bars to tell of damage; set on enemies only.
    public EnemiesHpController EnemiesHp;

    public int GetHp()
    {
        return Hp;
    }

    public float GetMaxHp()
    {
        return MaxHp;
    }

    public bool IsDead()
    {
        return Hp <= 0;
    }

    public void AddHp(int value)
    {
        Hp = Mathf.Min(MaxHp, Hp + value);
    }

    public void SetLvl(int lvl)
    {
        Lvl = lvl;
        MaxHp = lvl * HpPerLvl;
        Hp = MaxHp;
    }

    public void TakeDamage(int damage)
    {
        Hp = Mathf.Max(0, Hp - damage);
        if (EnemiesHp != null)
        {
            EnemiesHp.GotDamage(this, damage);
        }
    }
}
