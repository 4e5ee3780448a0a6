/*
 * Tallies the races and classes of the units on a 6 by 6 board for two sides and turns those
 * tallies into bonus flags on each unit's ChessLogic. CheckStuff is the entry point. It zeroes
 * every tally, counts friendly cells and then enemy cells, and then calls CheckDemonHunters,
 * GiveBonusesToFriends and GiveBonusesToEnemies in that order. The two Give methods each clear one
 * side's flags, set the flags whose thresholds are reached, and then ask each unit to apply them.
 * Field supplies the occupancy masks, unit ids and objects, and Data maps a unit id to race and
 * class strings.
 */
using UnityEngine;

public class BonusesController : MonoBehaviour
{
    /// <summary>
    /// Race tallies. When bonuses are handed out, the x component is read for the friendly side and
    /// the y component for the enemy side, so the count that lands in x or y is the one that side
    /// sees.
    /// </summary>
    public Vector2 Beast;
    public Vector2 Demon;
    public Vector2 Dragon;
    public Vector2 Dwarf;
    public Vector2 Elemental;
    public Vector2 Elf;
    public Vector2 Goblin;
    public Vector2 Human;
    public Vector2 Naga;
    public Vector2 Ogre;
    public Vector2 Orc;
    public Vector2 Troll;
    public Vector2 Undead;

    /// <summary>
    /// Class tallies, read the same way: x for friends, y for enemies. Assasin keeps the spelling
    /// that the Data strings are compared against.
    /// </summary>
    public Vector2 Assasin;
    public Vector2 DemonHunter;
    /// <summary>
    /// These two hold 0 or 1 switches set by CheckDemonHunters from the DemonHunter counts, not
    /// counts of their own. Their x component feeds friendly flags and their y component feeds
    /// enemy flags.
    /// </summary>
    public Vector2 DemonHunterBuff;
    public Vector2 DemonHunterDebuff;
    public Vector2 Druid;
    public Vector2 Hunter;
    public Vector2 Knight;
    public Vector2 Mage;
    public Vector2 Mech;
    public Vector2 Shaman;
    public Vector2 Warlock;
    public Vector2 Warrior;

    /// <summary>
    /// Records which unit ids have already been tallied during one CheckStuff call: the x column
    /// for friends and the y column for enemies. The value 666 marks a free slot, and only the
    /// first ten of the twenty entries are used.
    /// </summary>
    private Vector2[] Reserved = new Vector2[20];

    /// <summary>
    /// Board state indexed [row, column]: Friends and Enemies are boolean masks, ArrayOfChess holds
    /// unit ids into Data, and Chess holds the unit GameObjects.
    /// </summary>
    public FieldData Field;
    /// <summary>
    /// Race1 and Class1 are indexed by the id found in ArrayOfChess, and each entry is compared to
    /// exact strings below.
    /// </summary>
    public ChessData Data;

    void Start()
    {
        
    }

    /// <summary>
    /// Rebuilds every tally from scratch, so it can run again after any change to the board. The
    /// Demon Hunter switches are zeroed here too, and CheckDemonHunters relies on that.
    /// </summary>
    public void CheckStuff()
    {
        // The counting passes below only ever increment. Without this reset, counts from the
        // previous call would pile onto the new ones.
        Beast = Vector2.zero;
        Demon = Vector2.zero;
        Dragon = Vector2.zero;
        Dwarf = Vector2.zero;
        Elemental = Vector2.zero;
        Elf = Vector2.zero;
        Goblin = Vector2.zero;
        Human = Vector2.zero;
        Naga = Vector2.zero;
        Ogre = Vector2.zero;
        Orc = Vector2.zero;
        Troll = Vector2.zero;
        Undead = Vector2.zero;

        Assasin = Vector2.zero;
        DemonHunter = Vector2.zero;
        DemonHunterBuff = Vector2.zero;
        DemonHunterDebuff = Vector2.zero;
        Druid = Vector2.zero;
        Hunter = Vector2.zero;
        Knight = Vector2.zero;
        Mage = Vector2.zero;
        Mech = Vector2.zero;
        Shaman = Vector2.zero;
        Warlock = Vector2.zero;
        Warrior = Vector2.zero;

        // Writing 666 into both components of the first ten slots empties the friendly and enemy
        // id lists at the same time.
        for (int i = 0; i < 10; i++)
            Reserved[i] = new Vector2(666, 666);

        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                // ArrayOfChess is read for every cell set in Friends without checking Chess, so
                // each such cell needs an id that is valid for Race1 and Class1.
                if (Field.Friends[i, j] == true)
                {
                    // Each distinct id is tallied once per side. For friendly ids 5, 5 and 7, the
                    // first 5 and the 7 are recorded and counted and the second 5 is skipped, so a
                    // race they share goes up by 2, not 3.
                    bool should = true;

                    for (int k = 0; k < 10; k++)
                    {
                        // The int id is compared with the float slot value through implicit
                        // conversion, and free slots hold 666.
                        if (Field.ArrayOfChess[i, j] == Reserved[k].x)
                        {
                            should = false;
                            break;
                        }
                    }

                    if (should)
                    {
                        // The id goes into the first free slot. Once all ten slots hold ids, a
                        // newly seen id is still tallied but is not stored.
                        for (int k = 0; k < 10; k++)
                        {
                            if (Reserved[k].x == 666)
                            {
                                Reserved[k].x = Field.ArrayOfChess[i, j];
                                break;
                            }
                        }

                        // Each race check compares against a different literal, so one unit raises
                        // at most one race counter. A race string that is not listed raises
                        // nothing.
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Beast")
                            Beast.x++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Demon")
                            Demon.x++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Dragon")
                            Dragon.x++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Dwarf")
                            Dwarf.x++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Elemental")
                            Elemental.x++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Elf")
                            Elf.x++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Goblin")
                            Goblin.x++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Human")
                            Human.x++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Naga")
                            Naga.x++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Ogre")
                            Ogre.x++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Orc")
                            Orc.x++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Troll")
                            Troll.x++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Undead")
                            Undead.y++;

                        // Class is matched apart from race, so one unit can raise one race counter
                        // and one class counter. The text must match exactly, including the space
                        // in "Demon Hunter".
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Assasin")
                            Assasin.x++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Demon Hunter")
                            DemonHunter.x++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Druid")
                            Druid.x++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Hunter")
                            Hunter.x++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Knight")
                            Knight.x++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Mage")
                            Mage.x++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Mech")
                            Mech.x++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Shaman")
                            Shaman.x++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Warlock")
                            Warlock.x++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Warrior")
                            Warrior.x++;
                    }
                }
            }
        }

        // Same procedure for enemy cells, using the y column of Reserved. An id already seen on
        // the friendly side is therefore counted again for the enemy side.
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                // The same precondition applies here: each cell set in Enemies must carry an id
                // that is valid in Data.
                if (Field.Enemies[i, j] == true)
                {
                    bool should = true;

                    for (int k = 0; k < 10; k++)
                    {
                        if (Field.ArrayOfChess[i, j] == Reserved[k].y)
                        {
                            should = false;
                            break;
                        }
                    }

                    if (should)
                    {
                        for (int k = 0; k < 10; k++)
                        {
                            if (Reserved[k].y == 666)
                            {
                                // Enemy ids fill the y column independently of the x column, in
                                // the same first-free-slot order.
                                Reserved[k].y = Field.ArrayOfChess[i, j];
                                break;
                            }
                        }

                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Beast")
                            Beast.y++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Demon")
                            Demon.y++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Dragon")
                            Dragon.y++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Dwarf")
                            Dwarf.y++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Elemental")
                            Elemental.y++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Elf")
                            Elf.y++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Goblin")
                            Goblin.y++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Human")
                            Human.y++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Naga")
                            Naga.y++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Ogre")
                            Ogre.y++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Orc")
                            Orc.y++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Troll")
                            Troll.y++;
                        if (Data.Race1[Field.ArrayOfChess[i, j]] == "Undead")
                            Undead.x++;

                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Assasin")
                            Assasin.y++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Demon Hunter")
                            DemonHunter.y++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Druid")
                            Druid.y++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Hunter")
                            Hunter.y++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Knight")
                            Knight.y++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Mage")
                            Mage.y++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Mech")
                            Mech.y++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Shaman")
                            Shaman.y++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Warlock")
                            Warlock.y++;
                        if (Data.Class1[Field.ArrayOfChess[i, j]] == "Warrior")
                            Warrior.y++;
                    }
                }
            }
        }
        // The switches must be derived from the fresh counts before either Give method runs,
        // because both read DemonHunterBuff and DemonHunterDebuff.
        CheckDemonHunters();
        GiveBonusesToFriends();
        GiveBonusesToEnemies();
    }

    /// <summary>
    /// Turns Demon Hunter counts into switches that cross sides. One friendly hunter raises the
    /// enemy debuff switch (Debuff.y); two friendly hunters raise it and also the friendly buff
    /// (Buff.x). Enemy counts act as the mirror image. For example, DemonHunter = (2, 1) gives Buff
    /// = (1, 0) and Debuff = (1, 1). Counts other than 1 or 2 match no branch and leave the zeros
    /// set by CheckStuff.
    /// </summary>
    private void CheckDemonHunters()
    {
        if (DemonHunter.x == 1)
        {
            DemonHunterBuff.x = 0;
            DemonHunterDebuff.y = 1f;
        }

        if (DemonHunter.x == 2)
        {
            DemonHunterBuff.x = 1;
            DemonHunterDebuff.y = 1;
        }

        if (DemonHunter.y == 1)
        {
            DemonHunterBuff.y = 0;
            DemonHunterDebuff.x = 1;
        }

        if (DemonHunter.y == 2)
        {
            DemonHunterBuff.y = 1;
            DemonHunterDebuff.x = 1;
        }
    }

    /// <summary>
    /// Works in three passes in a fixed order: clear the flags of every friendly unit, set the
    /// flags whose thresholds the x tallies reach, then call UpdateBonuses on each unit so it sees
    /// the complete set.
    /// </summary>
    private void GiveBonusesToFriends()
    {
        // Clearing comes first because the next pass only sets flags to true. Without it, a bonus
        // lost since the last call would stay on.
        for (int i = 0; i < 7; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                if (Field.Friends[i, j] == true)
                    if (Field.Chess[i, j] != null)
                        Field.Chess[i, j].GetComponent<ChessLogic>().NullifyBonuses();
            }
        }

        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                // Cells with no Chess object are skipped here even if they were counted above,
                // since the tally used only ArrayOfChess.
                if (Field.Chess[i, j] != null)
                {
                    if (Field.Friends[i, j] == true)
                    {
                        // Tiers add up: each threshold is tested on its own. With Beast.x = 4 both
                        // BeastBonus1 and BeastBonus2 are set, and with Beast.x = 3 only the
                        // first.
                        if (Beast.x >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().BeastBonus1 = true;
                        if (Beast.x >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().BeastBonus2 = true;

                        // Demon, Dwarf and Ogre need only one unit for their first tier. Dragon,
                        // Shaman and Dwarf have a single tier.
                        if (Demon.x >= 1)
                            Field.Chess[i, j].GetComponent<ChessLogic>().DemonBonus1 = true;
                        if (Demon.x >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().DemonBonus2 = true;

                        if (Dragon.x >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().DragonBonus1 = true;

                        if (Dwarf.x >= 1)
                            Field.Chess[i, j].GetComponent<ChessLogic>().DwarfBonus1 = true;

                        if (Elemental.x >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().ElementalBonus1 = true;
                        if (Elemental.x >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().ElementalBonus2 = true;

                        // Three-tier groups step by 3 (Knight steps by 2). For example, Elf.x = 7
                        // passes 3 and 6 but not 9, so ElfBonus1 and ElfBonus2 are set.
                        if (Elf.x >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().ElfBonus1 = true;
                        if (Elf.x >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().ElfBonus2 = true;
                        if (Elf.x >= 9)
                            Field.Chess[i, j].GetComponent<ChessLogic>().ElfBonus3 = true;

                        if (Goblin.x >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().GoblinBonus1 = true;
                        if (Goblin.x >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().GoblinBonus2 = true;

                        if (Human.x >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().HumanBonus1 = true;
                        if (Human.x >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().HumanBonus2 = true;

                        if (Naga.x >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().NagaBonus1 = true;
                        if (Naga.x >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().NagaBonus2 = true;

                        if (Ogre.x >= 1)
                            Field.Chess[i, j].GetComponent<ChessLogic>().OgreBonus1 = true;

                        if (Orc.x >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().OrcBonus1 = true;
                        if (Orc.x >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().OrcBonus2 = true;

                        if (Troll.x >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().TrollBonus1 = true;
                        if (Troll.x >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().TrollBonus2 = true;

                        if (Undead.x >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().UndeadBonus1 = true;
                        if (Undead.x >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().UndeadBonus2 = true;

                        if (Warrior.x >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().WarriorBonus1 = true;
                        if (Warrior.x >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().WarriorBonus2 = true;
                        if (Warrior.x >= 9)
                            Field.Chess[i, j].GetComponent<ChessLogic>().WarriorBonus3 = true;

                        if (Assasin.x >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().AssasinBonus1 = true;
                        if (Assasin.x >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().AssasinBonus2 = true;
                        if (Assasin.x >= 9)
                            Field.Chess[i, j].GetComponent<ChessLogic>().AssasinBonus3 = true;

                        // These flags come from the switches, not straight from the count.
                        // DemonHunterBonus1 needs two friendly hunters, and DemonHunterBonus2 is
                        // set when the enemy side has one or two.
                        if (DemonHunterBuff.x == 1)
                            Field.Chess[i, j].GetComponent<ChessLogic>().DemonHunterBonus1 = true;
                        if (DemonHunterDebuff.x == 1)
                            Field.Chess[i, j].GetComponent<ChessLogic>().DemonHunterBonus2 = true;

                        if (Druid.x >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().DruidBonus1 = true;
                        if (Druid.x >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().DruidBonus2 = true;

                        if (Hunter.x >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().HunterBonus1 = true;
                        if (Hunter.x >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().HunterBonus2 = true;

                        if (Knight.x >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().KnightBonus1 = true;
                        if (Knight.x >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().KnightBonus2 = true;
                        if (Knight.x >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().KnightBonus3 = true;

                        if (Mage.x >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().MageBonus1 = true;
                        if (Mage.x >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().MageBonus2 = true;

                        if (Mech.x >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().MechBonus1 = true;
                        if (Mech.x >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().MechBonus2 = true;

                        if (Shaman.x >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().ShamanBonus1 = true;

                        if (Warlock.x >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().WarlockBonus1 = true;
                        if (Warlock.x >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().WarlockBonus2 = true;
                    }
                }
            }
        }

        // UpdateBonuses runs only after every flag is set, so each unit applies the final state of
        // this call instead of a partial one.
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                if (Field.Friends[i, j] == true)
                    if (Field.Chess[i, j] != null)
                        Field.Chess[i, j].GetComponent<ChessLogic>().UpdateBonuses();
            }
        }
    }

    /// <summary>
    /// Mirror of GiveBonusesToFriends for cells set in Enemies. It reads the y components against
    /// the same tier thresholds and uses the same clear, set and apply order.
    /// </summary>
    private void GiveBonusesToEnemies()
    {
        // Clearing first again keeps bonuses the enemy side no longer qualifies for from
        // lingering, since only true is written below.
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                if (Field.Enemies[i, j] == true)
                    if (Field.Chess[i, j] != null)
                        Field.Chess[i, j].GetComponent<ChessLogic>().NullifyBonuses();
            }
        }

        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                if (Field.Chess[i, j] != null)
                {
                    if (Field.Enemies[i, j] == true)
                    {
                        // Same cumulative tiers as for friends. For example, Orc.y = 5 sets
                        // OrcBonus1 and OrcBonus2.
                        if (Beast.y >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().BeastBonus1 = true;
                        if (Beast.y >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().BeastBonus2 = true;

                        if (Demon.y >= 1)
                            Field.Chess[i, j].GetComponent<ChessLogic>().DemonBonus1 = true;
                        if (Demon.y >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().DemonBonus2 = true;

                        if (Dragon.y >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().DragonBonus1 = true;

                        if (Dwarf.y >= 1)
                            Field.Chess[i, j].GetComponent<ChessLogic>().DwarfBonus1 = true;

                        if (Elemental.y >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().ElementalBonus1 = true;
                        if (Elemental.y >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().ElementalBonus2 = true;

                        if (Elf.y >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().ElfBonus1 = true;
                        if (Elf.y >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().ElfBonus2 = true;
                        if (Elf.y >= 9)
                            Field.Chess[i, j].GetComponent<ChessLogic>().ElfBonus3 = true;

                        if (Goblin.y >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().GoblinBonus1 = true;
                        if (Goblin.y >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().GoblinBonus2 = true;

                        if (Human.y >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().HumanBonus1 = true;
                        if (Human.y >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().HumanBonus2 = true;

                        if (Naga.y >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().NagaBonus1 = true;
                        if (Naga.y >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().NagaBonus2 = true;

                        if (Ogre.y >= 1)
                            Field.Chess[i, j].GetComponent<ChessLogic>().OgreBonus1 = true;

                        if (Orc.y >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().OrcBonus1 = true;
                        if (Orc.y >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().OrcBonus2 = true;

                        if (Troll.y >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().TrollBonus1 = true;
                        if (Troll.y >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().TrollBonus2 = true;

                        if (Undead.y >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().UndeadBonus1 = true;
                        if (Undead.y >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().UndeadBonus2 = true;

                        if (Warrior.y >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().WarriorBonus1 = true;
                        if (Warrior.y >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().WarriorBonus2 = true;
                        if (Warrior.y >= 9)
                            Field.Chess[i, j].GetComponent<ChessLogic>().WarriorBonus3 = true;

                        if (Assasin.y >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().AssasinBonus1 = true;
                        if (Assasin.y >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().AssasinBonus2 = true;
                        if (Assasin.y >= 9)
                            Field.Chess[i, j].GetComponent<ChessLogic>().AssasinBonus3 = true;

                        // DemonHunterBonus1 needs two enemy hunters, and DemonHunterBonus2 is set
                        // when the friendly side has one or two. Both switches are only ever 0 or
                        // 1.
                        if (DemonHunterBuff.y >= 1)
                            Field.Chess[i, j].GetComponent<ChessLogic>().DemonHunterBonus1 = true;
                        if (DemonHunterDebuff.y >= 1)
                            Field.Chess[i, j].GetComponent<ChessLogic>().DemonHunterBonus2 = true;

                        if (Druid.y >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().DruidBonus1 = true;
                        if (Druid.y >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().DruidBonus2 = true;

                        if (Hunter.y >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().HunterBonus1 = true;
                        if (Hunter.y >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().HunterBonus2 = true;

                        if (Knight.y >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().KnightBonus1 = true;
                        if (Knight.y >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().KnightBonus2 = true;
                        if (Knight.y >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().KnightBonus3 = true;

                        if (Mage.y >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().MageBonus1 = true;
                        if (Mage.y >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().MageBonus2 = true;

                        if (Mech.y >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().MechBonus1 = true;
                        if (Mech.y >= 4)
                            Field.Chess[i, j].GetComponent<ChessLogic>().MechBonus2 = true;

                        if (Shaman.y >= 2)
                            Field.Chess[i, j].GetComponent<ChessLogic>().ShamanBonus1 = true;

                        if (Warlock.y >= 3)
                            Field.Chess[i, j].GetComponent<ChessLogic>().WarlockBonus1 = true;
                        if (Warlock.y >= 6)
                            Field.Chess[i, j].GetComponent<ChessLogic>().WarlockBonus2 = true;
                    }
                }
            }
        }

        // As for the friendly side, the apply pass runs last, after the clear and set passes for
        // enemies.
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                if (Field.Enemies[i, j] == true)
                    if (Field.Chess[i, j] != null)
                        Field.Chess[i, j].GetComponent<ChessLogic>().UpdateBonuses();
            }
        }
    }
}
