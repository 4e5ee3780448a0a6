using UnityEngine;

/// <summary>
/// A chess piece on the board: who it is (ChessID, Tier, Race, Class, Enemy), where it stands
/// (Coordinates), its fighting stats and the race and class bonus flags BonusesController sets.
/// The stats on the prefab are the tier 1 base values. While FightPhaze is on, the piece walks to
/// the nearest living piece of the other side and attacks it every AttackTime seconds.
/// </summary>
public class ChessLogic : MonoBehaviour
{
    public int ChessID;
    public int Tier;
    public bool Enemy;
    public string Race;
    public string Class;
    public Vector2 Coordinates;
    public FieldData FieldDat;
    public GameObject MissBlock;
    public HpScript MyHp;
    /// <summary>What a ranged piece shoots (a ChessProjectile).</summary>
    public GameObject Projectile;
    public float Speed = 1f;
    public float MeleeRange = 1f;
    public float RangedRange = 3f;

    public int Hp;
    public int Damage;
    public float AttackTime;
    public int Armor;
    /// <summary>Percent of a hit's damage taken away before Armor.</summary>
    public int PhysResist;

    public bool FightPhaze;

    public bool BeastBonus1, BeastBonus2, BeastBonus3;
    public bool DemonBonus1, DemonBonus2;
    public bool DragonBonus1;
    public bool DwarfBonus1;
    public bool ElementalBonus1, ElementalBonus2;
    public bool ElfBonus1, ElfBonus2, ElfBonus3;
    public bool GoblinBonus1, GoblinBonus2;
    public bool HumanBonus1, HumanBonus2;
    public bool NagaBonus1, NagaBonus2;
    public bool OgreBonus1;
    public bool OrcBonus1, OrcBonus2;
    public bool TrollBonus1, TrollBonus2;
    public bool UndeadBonus1, UndeadBonus2;
    public bool AssasinBonus1, AssasinBonus2, AssasinBonus3;
    public bool DemonHunterBonus1, DemonHunterBonus2;
    public bool DruidBonus1, DruidBonus2;
    public bool HunterBonus1, HunterBonus2;
    public bool KnightBonus1, KnightBonus2, KnightBonus3;
    public bool MageBonus1, MageBonus2;
    public bool MechBonus1, MechBonus2;
    public bool ShamanBonus1;
    public bool WarlockBonus1, WarlockBonus2;
    public bool WarriorBonus1, WarriorBonus2, WarriorBonus3;

    private ChessData Data;
    private int BaseHp, BaseDamage, BaseArmor, BaseResist;
    private float BaseAttackTime;
    // The stats at this piece's tier, before bonuses.
    private int TierHp, TierDamage;
    private int CritChance, Evasion;
    private float AttackTimer;

    void Awake()
    {
        BaseHp = Hp;
        BaseDamage = Damage;
        BaseArmor = Armor;
        BaseResist = PhysResist;
        BaseAttackTime = AttackTime;
    }

    /// <summary>
    /// Reads race and class from ChessData by ChessID and raises the prefab's Hp and Damage by
    /// Tier (twice at tier 2, three times at tier 3). It sells for its cost times the tier 1
    /// copies it holds (1, 3, 9).
    /// </summary>
    public void InitilizeStats()
    {
        Data = FieldDat.GetComponent<ChessData>();
        Race = Data.Race1[ChessID];
        Class = Data.Class1[ChessID];
        TierHp = BaseHp * Tier;
        TierDamage = BaseDamage * Tier;
        int copies = 1;
        for (int t = 1; t < Tier; t++)
            copies *= 3;
        GetComponent<ChessBase>().SellCost = Data.Cost[ChessID] * copies;
        UpdateBonuses();
    }

    public void NullifyBonuses()
    {
        BeastBonus1 = BeastBonus2 = BeastBonus3 = false;
        DemonBonus1 = DemonBonus2 = false;
        DragonBonus1 = DwarfBonus1 = false;
        ElementalBonus1 = ElementalBonus2 = false;
        ElfBonus1 = ElfBonus2 = ElfBonus3 = false;
        GoblinBonus1 = GoblinBonus2 = false;
        HumanBonus1 = HumanBonus2 = false;
        NagaBonus1 = NagaBonus2 = false;
        OgreBonus1 = OrcBonus1 = OrcBonus2 = false;
        TrollBonus1 = TrollBonus2 = false;
        UndeadBonus1 = UndeadBonus2 = false;
        AssasinBonus1 = AssasinBonus2 = AssasinBonus3 = false;
        DemonHunterBonus1 = DemonHunterBonus2 = false;
        DruidBonus1 = DruidBonus2 = false;
        HunterBonus1 = HunterBonus2 = false;
        KnightBonus1 = KnightBonus2 = KnightBonus3 = false;
        MageBonus1 = MageBonus2 = false;
        MechBonus1 = MechBonus2 = false;
        ShamanBonus1 = false;
        WarlockBonus1 = WarlockBonus2 = false;
        WarriorBonus1 = WarriorBonus2 = WarriorBonus3 = false;
    }

    /// <summary>
    /// Remakes the stats from the tier values and the flags that are set, so it can run again and
    /// again. A flag counts on the pieces ChessPopVidget shows it on: Beast, Warlock, Undead, Naga
    /// and the second Troll flag on every piece, the others on pieces of their race or class. Each
    /// step: +10% damage (Beast, Demon, Dragon, Human, Warrior, Hunter, Mage), +10% Hp (Warlock,
    /// Orc, Ogre, Mech, Shaman), +2 armour (Knight, Goblin, Dwarf; Undead, the opponent's curse,
    /// takes 2), +10% resist (Naga, Elemental), 10% faster attacks (Troll), 10% evasion (Elf),
    /// 10% chance of a double hit (Assasin). Druids only merge. A lone Demon's bonus is lost when
    /// there are two Demons, unless the own Demon Hunters win it back and the other side's do not.
    /// </summary>
    public void UpdateBonuses()
    {
        bool demon = Race == "Demon" && DemonBonus1 && (!DemonBonus2 || (DemonHunterBonus1 && !DemonHunterBonus2));
        int damage = N(BeastBonus1, BeastBonus2, BeastBonus3) + (demon ? 1 : 0)
            + (Race == "Dragon" ? N(DragonBonus1) : 0)
            + (Race == "Human" ? N(HumanBonus1, HumanBonus2) : 0)
            + (Class == "Warrior" ? N(WarriorBonus1, WarriorBonus2, WarriorBonus3) : 0)
            + (Class == "Hunter" ? N(HunterBonus1, HunterBonus2) : 0)
            + (Class == "Mage" ? N(MageBonus1, MageBonus2) : 0);
        int hp = N(WarlockBonus1, WarlockBonus2)
            + (Race == "Orc" ? N(OrcBonus1, OrcBonus2) : 0)
            + (Race == "Ogre" ? N(OgreBonus1) : 0)
            + (Class == "Mech" ? N(MechBonus1, MechBonus2) : 0)
            + (Class == "Shaman" ? N(ShamanBonus1) : 0);
        int armor = (Class == "Knight" ? N(KnightBonus1, KnightBonus2, KnightBonus3) : 0)
            + (Race == "Goblin" ? N(GoblinBonus1, GoblinBonus2) : 0)
            + (Race == "Dwarf" ? N(DwarfBonus1) : 0)
            - N(UndeadBonus1, UndeadBonus2);
        int resist = N(NagaBonus1, NagaBonus2) + (Race == "Elemental" ? N(ElementalBonus1, ElementalBonus2) : 0);
        int speed = N(TrollBonus2) + (Race == "Troll" ? N(TrollBonus1) : 0);

        Hp = TierHp * (10 + hp) / 10;
        Damage = TierDamage * (10 + damage) / 10;
        Armor = BaseArmor + 2 * armor;
        PhysResist = BaseResist + 10 * resist;
        AttackTime = BaseAttackTime * (1f - 0.1f * speed);
        Evasion = Race == "Elf" ? 10 * N(ElfBonus1, ElfBonus2, ElfBonus3) : 0;
        CritChance = Class == "Assasin" ? 10 * N(AssasinBonus1, AssasinBonus2, AssasinBonus3) : 0;

        MyHp.SetMaxHp(Hp);
        MyHp.CurrentHp = Hp;
    }

    static int N(params bool[] flags)
    {
        int n = 0;
        for (int i = 0; i < flags.Length; i++)
            if (flags[i]) n++;
        return n;
    }

    void Update()
    {
        if (!FightPhaze)
            return;
        ChessLogic target = Nearest();
        if (target == null)
            return;
        float range = Data.Ranged[ChessID] ? RangedRange : MeleeRange;
        if (Vector3.Distance(transform.position, target.transform.position) > range)
        {
            transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Speed * Time.deltaTime);
            return;
        }
        AttackTimer += Time.deltaTime;
        if (AttackTimer >= AttackTime)
        {
            AttackTimer = 0;
            Attack(target);
        }
    }

    /// <summary>
    /// The nearest living piece of the other side in this fight (GamplayField's lists).
    /// </summary>
    ChessLogic Nearest()
    {
        GamplayField fight = FieldDat.GetComponent<GamplayField>();
        ChessLogic[] others = Enemy ? fight.Friends : fight.Enemies;
        ChessLogic nearest = null;
        for (int i = 0; i < others.Length; i++)
        {
            if (others[i] != null && (nearest == null
                || Vector3.Distance(transform.position, others[i].transform.position) < Vector3.Distance(transform.position, nearest.transform.position)))
                nearest = others[i];
        }
        return nearest;
    }

    void Attack(ChessLogic target)
    {
        bool crit = CritChance > 0 && Random.Range(0, 100) < CritChance;
        int damage = crit ? Damage * 2 : Damage;
        if (Data.Ranged[ChessID])
        {
            GameObject shot = Instantiate(Projectile, transform.position, Quaternion.identity);
            shot.GetComponent<ChessProjectile>().FlyAndDamage(damage, target, crit);
        }
        else
        {
            target.GetDamage(damage);
        }
    }

    /// <summary>
    /// PhysResist takes its percent, then Armor its points; a hit that lands does at least 1. An
    /// evaded hit shows MissBlock instead. The hit that ends the Hp takes the piece out of the
    /// fight, destroys it and has GamplayField check whether the fight is over.
    /// </summary>
    public void GetDamage(int damage)
    {
        if (Evasion > 0 && Random.Range(0, 100) < Evasion)
        {
            Destroy(Instantiate(MissBlock, transform.position, Quaternion.identity), 1f);
            return;
        }
        int hurt = Mathf.Max(damage * (100 - PhysResist) / 100 - Armor, 1);
        Hp -= hurt;
        MyHp.CurrentHp = Mathf.Max(Hp, 0);
        if (Hp <= 0 && Hp + hurt > 0)
        {
            GamplayField fight = FieldDat.GetComponent<GamplayField>();
            ChessLogic[] side = Enemy ? fight.Enemies : fight.Friends;
            for (int i = 0; i < side.Length; i++)
            {
                if (side[i] == this)
                    side[i] = null;
            }
            FightPhaze = false;
            Destroy(gameObject);
            fight.CheckIfFightOver();
        }
    }
}
