// SKELETON: declarations only, to be written.
using UnityEngine;

public class ChessLogic : MonoBehaviour
{
    public int Armor;
    public bool AssasinBonus1;
    public bool AssasinBonus2;
    public bool AssasinBonus3;
    public float AttackTime;
    public bool BeastBonus1;
    public bool BeastBonus2;
    public bool BeastBonus3;
    public int ChessID;
    public string Class;
    public Vector2 Coordinates;
    public int Damage;
    public bool DemonBonus1;
    public bool DemonBonus2;
    public bool DemonHunterBonus1;
    public bool DemonHunterBonus2;
    public bool DragonBonus1;
    public bool DruidBonus1;
    public bool DruidBonus2;
    public bool DwarfBonus1;
    public bool ElementalBonus1;
    public bool ElementalBonus2;
    public bool ElfBonus1;
    public bool ElfBonus2;
    public bool ElfBonus3;
    public bool Enemy;
    public FieldData FieldDat;
    public bool FightPhaze;
    public void GetDamage(int damage) {}
    public bool GoblinBonus1;
    public bool GoblinBonus2;
    public int Hp;
    public bool HumanBonus1;
    public bool HumanBonus2;
    public bool HunterBonus1;
    public bool HunterBonus2;
    public void InitilizeStats() {}
    public bool KnightBonus1;
    public bool KnightBonus2;
    public bool KnightBonus3;
    public bool MageBonus1;
    public bool MageBonus2;
    public bool MechBonus1;
    public bool MechBonus2;
    public GameObject MissBlock;
    public HpScript MyHp;
    public bool NagaBonus1;
    public bool NagaBonus2;
    public void NullifyBonuses() {}
    public bool OgreBonus1;
    public bool OrcBonus1;
    public bool OrcBonus2;
    public int PhysResist;
    public string Race;
    public bool ShamanBonus1;
    public int Tier;
    public bool TrollBonus1;
    public bool TrollBonus2;
    public bool UndeadBonus1;
    public bool UndeadBonus2;
    public void UpdateBonuses() {}
    public bool WarlockBonus1;
    public bool WarlockBonus2;
    public bool WarriorBonus1;
    public bool WarriorBonus2;
    public bool WarriorBonus3;
}
