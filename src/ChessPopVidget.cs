/*
 * Fills an info panel for one ChessLogic unit. FormVidget copies the unit's stats and its per-ID
 * entries from ChessData into text and image fields, then stores the unit so the effect steps can
 * read it. CheckEffects turns the unit's bonus flags into one counter per race and class, and
 * FormEffects lays those counters out as icons in ArrayOfEffectPics. The counters are fields used
 * only by these two methods, so CheckEffects must run before FormEffects on every refresh.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChessPopVidget : MonoBehaviour
{
    public TextMeshProUGUI T_Hp;
    public TextMeshProUGUI T_Damage;
    public TextMeshProUGUI T_AttackTime;
    public TextMeshProUGUI T_Armor;
    public TextMeshProUGUI T_PhysResist;
    public TextMeshProUGUI T_Tier;
    public TextMeshProUGUI T_Name;
    public TextMeshProUGUI T_Class;
    public TextMeshProUGUI T_Race;
    public TextMeshProUGUI T_ClassText;
    public TextMeshProUGUI T_RaceText;
    public TextMeshProUGUI T_Ability;
    public TextMeshProUGUI T_AbilityText;
    /// <summary>
    /// Per-race and per-class counters filled by CheckEffects and read by FormEffects; only whether
    /// each is above zero changes the panel.
    /// </summary>
    int Beast;
    int Demon;
    int Dragon;
    int Dwarf;
    int Elemental;
    int Elf;
    int Goblin;
    int Human;
    int Naga;
    int Ogre;
    int Orc;
    int Troll;
    int Undead;
    int Assain;
    int DemonHunter;
    int Druid;
    int Hunter;
    int Knight;
    int Mage;
    int Mech;
    int Shaman;
    int Warlock;
    int Warrior;
    /// <summary>
    /// Icon slots filled left to right by FormEffects; there must be at least as many slots as
    /// effects that are active at once, or the indexing runs past the end.
    /// </summary>
    public Image[] ArrayOfEffectPics;
    public Image Portrait;
    public Image ClassPic;
    public Image RacePic;
    public Image AbilityPic;
    public Image TierPic;
    public Sprite EmptySprite;
    /// <summary>
    /// Indexed by Tier minus one, so tier 1 uses element 0.
    /// </summary>
    public Sprite[] TierSprites;
    ChessLogic Logic;
    public ChessData Data;
    // Start is called before the first frame update
    void Start()
    {

    }

    public void FormVidget(ChessLogic TargetLogic)
    {
        // Five name colours picked by the unit's cost: cost 1 gives index 0 and cost 5 gives index
        // 4, so a cost outside 1 to 5 indexes past the array.
        Color[] TriggerColor = new Color[5];
        TriggerColor[0] = new Color(0.66f, 0.66f, 0.66f, 1f); //White
        TriggerColor[1] = new Color(0.18f, 0.45f, 0.55f, 1f); //Blue
        TriggerColor[2] = new Color(0.1f, 0.16f, 1f, 1f);//Purple
        TriggerColor[3] = new Color(1f, 0f, 0.7f, 1f);//Pink
        TriggerColor[4] = new Color(1f, 0.43f, 0f, 1f);//Gold
        T_Name.color = TriggerColor[Data.Cost[TargetLogic.ChessID] - 1];
        // ChessID indexes every per-unit array in Data, so each of them must have an entry for
        // that ID.
        Portrait.sprite = Data.Sprite[TargetLogic.ChessID];
        AbilityPic.sprite = Data.Abilities[TargetLogic.ChessID];
        T_Name.text = Data.Name[TargetLogic.ChessID].ToString();
        T_Tier.text = "Tier  " + TargetLogic.Tier.ToString();
        TierPic.sprite = TierSprites[TargetLogic.Tier-1];
        // Logic is stored here because CheckEffects reads this field rather than the parameter;
        // assigning it after CheckEffects would count the previously shown unit's flags.
        Logic = TargetLogic;
        T_Hp.text = TargetLogic.Hp.ToString();
        T_Damage.text = TargetLogic.Damage.ToString();
        T_AttackTime.text = TargetLogic.AttackTime.ToString();
        T_Armor.text = TargetLogic.Armor.ToString();
        T_PhysResist.text = TargetLogic.PhysResist.ToString() + "%";
        T_Class.text = Data.Class1[TargetLogic.ChessID].ToString();
        T_Race.text = Data.Race1[TargetLogic.ChessID].ToString();
        T_ClassText.text = Data.ClassText[TargetLogic.ChessID].ToString();
        T_RaceText.text = Data.RaceText[TargetLogic.ChessID].ToString();
        RacePic.sprite = Data.ConcreteRace[TargetLogic.ChessID];
        ClassPic.sprite = Data.ConcreteClass[TargetLogic.ChessID];
    // Counting must finish before FormEffects reads the counters.
    CheckEffects();
    FormEffects();
    }

    void CheckEffects()
    {
        // All counters are reset first, so showing the panel again for another unit starts from
        // zero instead of adding to the last count.
        Beast = 0;
        Demon = 0;
        Dragon = 0;
        Dwarf = 0;
        Elemental = 0;
        Elf = 0;
        Goblin = 0;
        Human = 0;
        Naga = 0;
        Ogre = 0;
        Orc = 0;
        Troll = 0;
        Undead = 0;
        Assain = 0;
        DemonHunter = 0;
        Druid = 0;
        Hunter = 0;
        Knight = 0;
        Mage = 0;
        Mech = 0;
        Shaman = 0;
        Warlock = 0;
        Warrior = 0;
        // Beast flags count without a Race check, so they show for any unit that has them;
        // Warlock, Undead, Naga and TrollBonus2 below work the same way.
        if (Logic.BeastBonus1)
        {
            Beast++;
        }
        if (Logic.BeastBonus2)
        {
            Beast++;
        }
        if (Logic.BeastBonus3)
        {
            Beast++;
        }
        // Most other flags count only when the unit's Class or Race string matches exactly, so the
        // same flag on a unit of another class or race adds nothing.
        if (Logic.WarriorBonus1 && Logic.Class == "Warrior")
        {
            Warrior++;
        }
        if (Logic.WarriorBonus2 && Logic.Class == "Warrior")
        {
            Warrior++;
        }
        if (Logic.WarriorBonus3 && Logic.Class == "Warrior")
        {
            Warrior++;
        }
        // Troll is set to 1 instead of incremented, so having both Troll flags still yields 1.
        if (Logic.TrollBonus1 && Logic.Race == "Troll")
        {
            Troll = 1;
        }
        if (Logic.TrollBonus2)
        {
            Troll = 1;
        }
        if (Logic.OrcBonus1 && Logic.Race == "Orc")
        {
            Orc++;
        }
        if (Logic.OrcBonus2 && Logic.Race == "Orc")
        {
            Orc++;
        }
        if (Logic.GoblinBonus1 && Logic.Race == "Goblin")
        {
            Goblin++;
        }
        if (Logic.GoblinBonus2 && Logic.Race == "Goblin")
        {
            Goblin++;
        }
        if (Logic.HunterBonus1 && Logic.Class == "Hunter")
        {
            Hunter++;
        }
        if (Logic.HunterBonus2 && Logic.Class == "Hunter")
        {
            Hunter++;
        }
        if (Logic.DemonHunterBonus1 && Logic.Class == "Demon Hunter")
        {
            DemonHunter++;
        }
        if (Logic.DemonHunterBonus2 && Logic.Class == "Demon Hunter")
        {
            DemonHunter++;
        }
        if (Logic.DruidBonus1 && Logic.Class == "Druid")
        {
            Druid++;
        }
        if (Logic.DruidBonus2 && Logic.Class == "Druid")
        {
            Druid++;
        }
        if (Logic.ElementalBonus1 && Logic.Race == "Elemental")
        {
            Elemental++;
        }
        if (Logic.ElementalBonus2 && Logic.Race == "Elemental")
        {
            Elemental++;
        }
        if (Logic.ElfBonus1 && Logic.Race == "Elf")
        {
            Elf++;
        }
        if (Logic.ElfBonus2 && Logic.Race == "Elf")
        {
            Elf++;
        }
        if (Logic.ElfBonus3 && Logic.Race == "Elf")
        {
            Elf++;
        }
        if (Logic.DemonBonus1 && Logic.Race == "Demon")
        {
            Demon++;
        }
        if (Logic.DragonBonus1 && Logic.Race == "Dragon")
        {
            Dragon++;
        }
        if (Logic.DwarfBonus1 && Logic.Race == "Dwarf")
        {
            Dwarf++;
        }
        if (Logic.ShamanBonus1 && Logic.Class == "Shaman")
        {
            Shaman++;
        }
        if (Logic.OgreBonus1 && Logic.Race == "Ogre")
        {
            Ogre++;
        }
        // DemonBonus2 overrides the count from DemonBonus1: Demon becomes 0, or 1 only when
        // DemonHunterBonus1 is set without DemonHunterBonus2. Example: a Demon with DemonBonus1,
        // DemonBonus2 and both Demon Hunter flags goes to 1, then back to 0, so no Demon icon
        // appears.
        if (Logic.DemonBonus2)
        {
            Demon = 0;
            if (Logic.DemonHunterBonus1 && !Logic.DemonHunterBonus2)
            {
                Demon++;
            }
        }
        if (Logic.WarlockBonus1)
        {
            Warlock++;
        }
        if (Logic.WarlockBonus2)
        {
            Warlock++;
        }
        if (Logic.UndeadBonus1)
        {
            Undead++;
        }
        if (Logic.UndeadBonus2)
        {
            Undead++;
        }
        if (Logic.NagaBonus1)
        {
            Naga++;
        }
        if (Logic.NagaBonus2)
        {
            Naga++;
        }
        if (Logic.MechBonus1 && Logic.Class == "Mech")
        {
            Mech++;
        }
        if (Logic.MechBonus2 && Logic.Class == "Mech")
        {
            Mech++;
        }
        if (Logic.MageBonus1 && Logic.Class == "Mage")
        {
            Mage++;
        }
        if (Logic.MageBonus2 && Logic.Class == "Mage")
        {
            Mage++;
        }
        // These checks compare Class to "Goblin"; the earlier Goblin checks compare Race, so a
        // Race-matched Goblin can be counted by both groups.
        if (Logic.GoblinBonus1 && Logic.Class == "Goblin")
        {
            Goblin++;
        }
        if (Logic.GoblinBonus2 && Logic.Class == "Goblin")
        {
            Goblin++;
        }
        if (Logic.HumanBonus1 && Logic.Race == "Human")
        {
            Human++;
        }
        if (Logic.HumanBonus2 && Logic.Race == "Human")
        {
            Human++;
        }
        // The compared string is spelled "Assasin", so the unit's Class must carry that exact
        // spelling to count.
        if (Logic.AssasinBonus1 && Logic.Class == "Assasin")
        {
            Assain++;
        }
        if (Logic.AssasinBonus2 && Logic.Class == "Assasin")
        {
            Assain++;
        }
        if (Logic.AssasinBonus3 && Logic.Class == "Assasin")
        {
            Assain++;
        }
        if (Logic.KnightBonus1 && Logic.Class == "Knight")
        {
            Knight++;
        }
        if (Logic.KnightBonus2 && Logic.Class == "Knight")
        {
            Knight++;
        }
        if (Logic.KnightBonus3 && Logic.Class == "Knight")
        {
            Knight++;
        }
    }

    /// <summary>
    /// Icons are placed in a fixed order, all races first and then all classes, each taking the
    /// next free slot. Example: with only Elf and Mage above zero, slot 0 gets Races_pics[5] and
    /// slot 1 gets Classses_pics[5].
    /// </summary>
    void FormEffects()
    {
        int SelectedSpot = 0;
        if (Beast > 0)
        {
            // Races_pics is indexed in the order of these checks, from 0 for Beast to 12 for
            // Undead.
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Races_pics[0];
            SelectedSpot++;
        }
        if (Demon > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Races_pics[1];
            SelectedSpot++;
        }
        if (Dragon > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Races_pics[2];
            SelectedSpot++;
        }
        if (Dwarf > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Races_pics[3];
            SelectedSpot++;
        }
        if (Elemental > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Races_pics[4];
            SelectedSpot++;
        }
        if (Elf > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Races_pics[5];
            SelectedSpot++;
        }
        if (Goblin > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Races_pics[6];
            SelectedSpot++;
        }
        if (Human > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Races_pics[7];
            SelectedSpot++;
        }
        if (Naga > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Races_pics[8];
            SelectedSpot++;
        }
        if (Ogre > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Races_pics[9];
            SelectedSpot++;
        }
        if (Orc > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Races_pics[10];
            SelectedSpot++;
        }
        if (Troll > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Races_pics[11];
            SelectedSpot++;
        }
        if (Undead > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Races_pics[12];
            SelectedSpot++;
        }
        if (Assain > 0)
        {
            // Class icons come from Classses_pics, 0 for Assain through 9 for Warrior.
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Classses_pics[0];
            SelectedSpot++;
        }
        if (DemonHunter > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Classses_pics[1];
            SelectedSpot++;
        }
        if (Druid > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Classses_pics[2];
            SelectedSpot++;
        }
        if (Hunter > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Classses_pics[3];
            SelectedSpot++;
        }
        if (Knight > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Classses_pics[4];
            SelectedSpot++;
        }
        if (Mage > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Classses_pics[5];
            SelectedSpot++;
        }
        if (Mech > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Classses_pics[6];
            SelectedSpot++;
        }
        if (Shaman > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Classses_pics[7];
            SelectedSpot++;
        }
        if (Warlock > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Classses_pics[8];
            SelectedSpot++;
        }
        if (Warrior > 0)
        {
            ArrayOfEffectPics[SelectedSpot].sprite = Data.Classses_pics[9];
            SelectedSpot++;
        }
        // Slots past the last placed icon are reset to EmptySprite so icons from a previously
        // shown unit do not remain.
        for (int i = SelectedSpot; i < ArrayOfEffectPics.Length; i++)
        {
            ArrayOfEffectPics[i].sprite = EmptySprite;
        }
    }
}
