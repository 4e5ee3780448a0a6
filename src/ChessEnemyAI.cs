/*
 * Runs a computer opponent. Each PreRound call pays it income and experience and rolls a six-unit
 * shop. It then spends gold by a fixed per-round script on units that match randomly chosen
 * favourite races, classes and names, and rebuilds its board. Units are held as indices into the
 * ChessData tables, in parallel unit and tier arrays, with 666 marking an empty slot. The rebuild
 * pools field and bench units into the Temp arrays, merges triples into a higher tier, keeps the
 * Level best-rated units for the field, gives each a grid cell by melee or ranged role and spawns
 * them through FieldData. Shop rolls and purchases read and decrement the unit pool held by
 * ChessGameplay.
 */
using UnityEngine;
using System.Linq;
using TMPro;

public class ChessEnemyAI : MonoBehaviour
{
    public int Hp;
    public int Gold;
    public int Exp;
    public int Level;
    /// <summary>
    /// Ascending experience thresholds; AddExp sets Level to the index of the band that Exp falls
    /// in.
    /// </summary>
    public int[] ExpLevels;
    public ChessData Data;
    /// <summary>
    /// Owns ChessPool and ChessPoolMax, which this opponent reads when rolling and decrements when
    /// buying.
    /// </summary>
    public ChessGameplay Gameplay;
    public BonusesController Bonuses;
    public TextMeshProUGUI HpT;

    /// <summary>
    /// Number of units in each tier. It is the exclusive upper bound for the offset inside that
    /// tier's block of 20 indices.
    /// </summary>
    public int[] ChessOfTiersNums;


    /// <summary>
    /// The six unit indices offered this round, refilled by FormPack.
    /// </summary>
    public int[] ChessPack = new int[6];




    /// <summary>
    /// Entry i pairs with FieldIndexes[i] and FieldChessTiers[i]. After ChooseWhatToPlace, entries
    /// at or beyond Level stay 666.
    /// </summary>
    public int[] FieldChess = new int[10];                                       //All of the Chess created in the field
    public int[] ExtraChess = new int[30];       //All of the Chess bought
    /// <summary>
    /// Staging area of 40 entries. GoToTemp copies the 10 field entries into 0..9 and the 30 bench
    /// entries into 10..39.
    /// </summary>
    public int[] TempChess = new int[40];
    /// <summary>
    /// Grid cell (row, column) for the matching FieldChess entry, filled by ChooseWhereToPlace.
    /// </summary>
    public Vector2[] FieldIndexes = new Vector2[10];
    /// <summary>
    /// Occupancy grid used while placing. Only rows and columns 0..5 are reset; 666 marks a taken
    /// cell.
    /// </summary>
    public int[,] TempFieldIndexes = new int[18, 18];
    public int[] FieldChessTiers = new int[10];
    public int[] ExtraChessTiers = new int[30];
    public int[] TempChessTiers = new int[40];
    /// <summary>
    /// Placement score per Temp entry; 0 for empty entries and for entries already moved to the
    /// field.
    /// </summary>
    public int[] TempRating = new int[40];
    public string FavoriteRace;
    public string SecondaryRace;
    public string FavoriteClass;
    public string SecondaryClass;
    public string FavoriteDemon;
    /// <summary>
    /// Starts empty and takes the name of the first pack unit TimeToBuy considers. It is only set
    /// while empty.
    /// </summary>
    public string FavoriteRandom;
    public string[] AllRaces;
    public string[] AllClasses;
    public string[] AllDemons;


    //Chances
    public int[] Tier1Chance;
    public int[] Tier2Chance;
    public int[] Tier3Chance;
    public int[] Tier4Chance;
    public int[] Tier5Chance;




    void Start()
    {
        // Random.Range with int bounds excludes the maximum, so this first pick never takes the
        // last race. The secondary picks below can take any entry.
        FavoriteRace = AllRaces[Random.Range(0, AllRaces.Length - 1)];
        SecondaryRace = AllRaces[Random.Range(0, AllRaces.Length)];

        FavoriteClass = AllClasses[Random.Range(0, AllClasses.Length)];
        SecondaryClass = AllClasses[Random.Range(0, AllClasses.Length)];

        FavoriteDemon = AllDemons[Random.Range(0, AllDemons.Length)];

        // Each of these checks draws the favourite once more when the first pick is the named one.
        // The second draw is kept whatever it is.
        if (FavoriteRace == "Human")
        {
            FavoriteRace = AllRaces[Random.Range(0, AllRaces.Length - 1)];
        }

        if (FavoriteRace == "Dwarf")
        {
            FavoriteRace = AllRaces[Random.Range(0, AllRaces.Length - 1)];
        }

        if (FavoriteRace == "Satyr")
        {
            FavoriteRace = AllRaces[Random.Range(0, AllRaces.Length - 1)];
        }

        if (FavoriteRace == "Elemental")
        {
            FavoriteRace = AllRaces[Random.Range(0, AllRaces.Length - 1)];
        }


        if (FavoriteClass == "Mage")
        {
            FavoriteClass = AllClasses[Random.Range(0, AllClasses.Length)];
        }


        // Turns per-level percentages into running totals for ChessIndexPlease. Order matters:
        // Tier3 adds the already summed Tier2, and so on. Example: 60,30,10,0,0 becomes
        // 60,90,100,100,100.
        for (int i = 0; i < Tier1Chance.Length; i++)
        {
            Tier2Chance[i] += Tier1Chance[i];
            Tier3Chance[i] += Tier2Chance[i];
            Tier4Chance[i] += Tier3Chance[i];
            Tier5Chance[i] += Tier4Chance[i];
        }
    }

    public void RefreshTexts()
    {
        HpT.text = Hp.ToString();
    }

    /// <summary>
    /// Mirrors Hp to its label every frame.
    /// </summary>
    void Update()
    {
        RefreshTexts();
    }
    /// <summary>
    /// Order matters. AddExp runs before FormPack so the shop rolls with the new Level. Placement
    /// runs after buying so fresh purchases can be merged and fielded.
    /// </summary>
    public void PreRound(int Round)
    {
        // Interest of one gold per full ten held. Example: 47 gold gives +4, and round 4 or later
        // adds 6 more, for 57.
        Gold += Mathf.FloorToInt(Gold / 10);
        if (Round == 1) { Gold += 1; }
        if (Round == 2) { Gold += 2; }
        if (Round == 3) { Gold += 3; }
        if (Round >= 4) { Gold += 6; }

        AddExp(1);

        FormPack();

        // The cap applies after income and before ChooseWhatToDo spends, so spending starts from
        // at most 100.
        if (Gold > 100) { Gold = 100; }


        // Clears the previous round's spawned enemies before the board is rebuilt and respawned
        // below.
        DeleteFieldChess();

        ChooseWhatToDo(Round);



        // GoToTemp pools field and bench. MergeChess combines triples. ChooseWhatToPlace fills
        // FieldChess, which ChooseWhereToPlace needs, and ChooseWhereToPlace fills the
        // FieldIndexes that CreateFieldChess spawns at.
        GoToTemp();
        MergeChess();
        ChooseWhatToPlace();
        ChooseWhereToPlace();
        CreateFieldChess();
        // Runs after the new units are spawned, so it sees the final field.
        Bonuses.CheckStuff();



    }






    private void DeleteFieldChess()
    {
        Data.GetComponent<FieldData>().DeleteAllEnemies();
    }
    //Spawns everything from FieldChess
    private void CreateFieldChess()
    {
        // Skips empty entries and truncates the float grid coordinates to ints for FieldData.
        for (int i = 0; i < FieldChess.Length; i++)
        {
            if (FieldChess[i] != 666)
            {
                Data.GetComponent<FieldData>().CreateEnemyByIndex(FieldChess[i], (int)FieldIndexes[i].x, (int)FieldIndexes[i].y, FieldChessTiers[i]);
            }
        }
    }




    ////////////////////////////////////////////
    #region ChooseWhereToPlace

    private Vector2 ChooseTempField(int Row, int Min, int Max)
    {
        // Takes the first free cell in Row between Min and Max, marks it 666 and returns it. Every
        // row tried is 3 or more, so a found cell never has x of 0, which lets (0,0) stand for not
        // found.
        Vector2 result = new Vector2(0, 0);
        for (int i = Min; i <= Max; i++)
        {
            if (TempFieldIndexes[Row, i] != 666)
            {
                result = new Vector2(Row, i);

                break;
            }
        }
        // Falls back to the row behind, then to row 5. If all three scans fail, (0,0) is returned
        // and cell [0,0] is marked taken.
        if (result.x == 0 && result.y == 0)
        {
            for (int i = Min; i <= Max; i++)
            {
                if (TempFieldIndexes[Row + 1, i] != 666)
                {
                    result = new Vector2(Row + 1, i);

                    break;
                }
            }
        }
        if (result.x == 0 && result.y == 0)
        {
            for (int i = Min; i <= Max; i++)
            {
                if (TempFieldIndexes[5, i] != 666)
                {
                    result = new Vector2(5, i);

                    break;
                }
            }
        }


        TempFieldIndexes[(int)result.x, (int)result.y] = 666;
        return result;
    }
    /// <summary>
    /// True if any cell in the inclusive column range is not 666. The loop does not stop early, but
    /// the result is the same.
    /// </summary>
    private bool CheckIfThereAreSlots(int Row, int Min, int Max)
    {
        bool result = false;
        for (int i = Min; i <= Max; i++)
        {
            if (TempFieldIndexes[Row, i] != 666)
            {
                result = true;
            }
        }

        return result;
    }

    private void ChooseWhereToPlace()
    {
        // Marks the 6x6 board area free for this placement pass.
        for (int a = 0; a < 6; a++)
        {
            for (int b = 0; b < 6; b++)
            {
                TempFieldIndexes[a, b] = 0;
            }
        }

        // Places only the first Level field entries, the ones ChooseWhatToPlace filled.
        for (int i = 0; i < Level; i++)
        {
           
            if (FieldChess[i] != 666)
            {



                // Melee units go to row 3, centre columns 2..3 first, then anywhere in the row.
                // Otherwise ChooseTempField(4, ...) is called, which itself falls back to row 5.
                if (Data.Ranged[FieldChess[i]] == false)
                {
                    if (CheckIfThereAreSlots(3, 2, 3) == true)
                    {
                        FieldIndexes[i] = ChooseTempField(3, 2, 3);
                    }
                    else if (CheckIfThereAreSlots(3, 0, 5) == true)
                    {
                        FieldIndexes[i] = ChooseTempField(3, 0, 5);
                    }
                    else
                    {
                        FieldIndexes[i] = ChooseTempField(4, 0, 5);
                    }

                }
                // Ranged units prefer row 4, centre first, then the rest of the row, then row 5.
                if (Data.Ranged[FieldChess[i]] == true)
                {
                    if (CheckIfThereAreSlots(4, 2, 3) == true)
                    {
                        FieldIndexes[i] = ChooseTempField(4, 2, 3);
                    }
                    else if (CheckIfThereAreSlots(4, 0, 5) == true)
                    {
                        FieldIndexes[i] = ChooseTempField(4, 0, 5);
                    }
                    else
                    {
                        FieldIndexes[i] = ChooseTempField(5, 0, 5);
                    }
                }
            }
        }

    }



    #endregion

    ////////////////////////////////////////////
    #region ChooseWhatToPlace

    private void ChooseWhatToPlace()
    {
        // Rating is cost plus 0.6 times cost times tier squared, truncated. Example: cost 3 at
        // tier 2 gives 3 + 7.2, so 10; at tier 1 it gives 4.
        for (int i = 0; i < TempRating.Length; i++)
        {
            if (TempChess[i] != 666)
            {
                TempRating[i] = (int)(Data.Cost[TempChess[i]] + (Data.Cost[TempChess[i]] * 0.6f) * TempChessTiers[i] * TempChessTiers[i]);
            }
            else
            {
                TempRating[i] = 0;
            }
        }
        // Moves the Level highest-rated entries onto the field; on ties IndexOf takes the lowest
        // index. When no rated entries remain, the max is 0, so an empty entry is chosen and 666
        // is copied, which leaves that field slot empty.
        for (int i = 0; i < Level; i++)
        {
            var maxvalue = TempRating.Max();
            var index = TempRating.ToList().IndexOf(maxvalue);

            TempRating[index] = 0;


            FieldChess[i] = TempChess[index];
            TempChess[index] = 666;

            FieldChessTiers[i] = TempChessTiers[index];
        }

        // Packs every unplaced unit to the front of ExtraChess, in Temp order, and empties Temp.
        int rem = 0;
        for (int i = 0; i < TempChess.Length; i++)
        {
            if (TempChess[i] != 666)
            {
                ExtraChess[rem] = TempChess[i];
                ExtraChessTiers[rem] = TempChessTiers[i];
                TempChess[i] = 666;
                rem++;
            }
        }
    }

    /// <summary>
    /// GoToTemp empties FieldChess and ExtraChess to 666, so after this call the Temp arrays hold
    /// the only copy of every unit.
    /// </summary>
    private void GoToTemp()
    {
        for (int i = 0; i < FieldChess.Length; i++)
        {
            TempChess[i] = FieldChess[i];
            TempChessTiers[i] = FieldChessTiers[i];
            FieldChess[i] = 666;
        }
        for (int i = 0; i < ExtraChess.Length; i++)
        {
            // The bench is offset by the field length, so TempChess must be at least 10 + 30 long.
            TempChess[i + FieldChess.Length] = ExtraChess[i];
            TempChessTiers[i + FieldChessTiers.Length] = ExtraChessTiers[i];
            ExtraChess[i] = 666;
        }
    }


    #endregion

    ////////////////////////////////////////////
    #region MergeChess

    private void MergeChess()
    {
        // One pass over the Temp entries. An entry upgraded here is not checked again at its new
        // tier in this pass.
        for (int i = 0; i < TempChess.Length; i++)
        {
            CheckIfThree(i);
        }
    }
    /// <summary>
    /// Counts matches by unit name and tier, scanning forward from _index and including _index
    /// itself. Example: tier-1 copies of one name at 2, 5 and 9 make index 2 tier 2 and empty 5 and
    /// 9. Fewer than three matches change nothing, and a fourth copy stays.
    /// </summary>
    private void CheckIfThree(int _index)
    {
        int counter = 0;
        int[] SameElements = new int[3];

        if (TempChess[_index] != 666)
        {
            for (int c = _index; c < TempChess.Length; c++)
            {
                if (TempChess[c] != 666 && Data.Name[TempChess[_index]] == Data.Name[TempChess[c]] && TempChessTiers[_index] == TempChessTiers[c])
                {
                    SameElements[counter] = c;
                    counter++;
                    if (counter == 3)
                    {
                        // The first copy keeps its slot and gains a tier. The other two are
                        // emptied, with their tiers reset to 1.
                        TempChessTiers[SameElements[0]] += 1;
                        TempChessTiers[SameElements[1]] = 1;
                        TempChessTiers[SameElements[2]] = 1;

                        TempChess[SameElements[1]] = 666;
                        TempChess[SameElements[2]] = 666;
                        return;
                    }
                }
            }
        }
    }
    #endregion

    ////////////////////////////////////////////
    #region BuyTime

    private void ChooseWhatToDo(int _Round)
    {
        // A fixed per-round script of shop budgets and level-ups. On rounds 5, 8 and 10 to 13 the
        // level-up comes before buying, so it takes its 5 gold first.
        if (_Round == 1)
        {
            TimeToBuy(1);
        }
        if (_Round == 2)
        {
            TimeToBuy(2);
        }
        if (_Round == 3)
        {
            TimeToBuy(3);
        }
        if (_Round == 4)
        {
            TimeToBuy(5);
        }
        if (_Round == 5)
        {
            TimeToLevelUp();
            TimeToBuy(2);
        }
        if (_Round == 6)
        {
            TimeToBuy(6);
        }
        if (_Round == 7)
        {
            TimeToBuy(6);
        }
        if (_Round == 8)
        {
            TimeToLevelUp();
            TimeToBuy(6);
        }
        if (_Round == 9)
        {
            TimeToBuy(6);
        }
        if (_Round == 10)
        {
            TimeToLevelUp();
            TimeToBuy(6);
        }
        if (_Round == 11)
        {
            TimeToLevelUp();
            TimeToBuy(6);
        }
        if (_Round == 12)
        {
            TimeToLevelUp();
            TimeToBuy(10);
        }
        if (_Round == 13)
        {
            TimeToLevelUp();
            TimeToBuy(10);
        }
        // From round 14 on it buys first and levels up only if 55 or more gold remain.
        if (_Round >= 14)
        {
            TimeToBuy(10);
            if (Gold >= 55)
            {
                TimeToLevelUp();
            }
        }
    }
    /// <summary>
    /// Buys 4 experience for 5 gold without checking the balance.
    /// </summary>
    public void TimeToLevelUp()
    {
        Gold -= 5;
        AddExp(4);
    }
    /// <summary>
    /// For each pack unit, six rules are tried in order: favourite race, favourite class, secondary
    /// class, secondary race, favourite demon by name and favourite random by name. Each rule buys
    /// only if both Gold and the remaining Budget cover the cost. A unit that matches several rules
    /// is bought once per matching rule.
    /// </summary>
    public void TimeToBuy(int Budget)
    {

        for (int i = 0; i < ChessPack.Length; i++)
        {
            if (Data.Race1[ChessPack[i]] == FavoriteRace && Gold >= Data.Cost[ChessPack[i]] && Budget >= Data.Cost[ChessPack[i]])
            {
                // Uses the first empty bench slot. With a full bench nothing is bought and no gold
                // is spent.
                for (int j = 0; j < ExtraChess.Length; j++)
                {
                    if (ExtraChess[j] == 666)
                    {
                        Gold -= Data.Cost[ChessPack[i]];
                        Budget -= Data.Cost[ChessPack[i]];

                        ExtraChess[j] = ChessPack[i];
                        ExtraChessTiers[j] = 1;

                        // Takes the bought copy out of the pool, which lowers the odds that later
                        // shop rolls accept this unit.
                        Gameplay.ChessPool[ChessPack[i]] -= 1;
                        break;
                    }
                }
            }

            if (Data.Class1[ChessPack[i]] == FavoriteClass && Gold >= Data.Cost[ChessPack[i]] && Budget >= Data.Cost[ChessPack[i]])
            {
                for (int j = 0; j < ExtraChess.Length; j++)
                {
                    if (ExtraChess[j] == 666)
                    {
                        Gold -= Data.Cost[ChessPack[i]];
                        Budget -= Data.Cost[ChessPack[i]];

                        ExtraChess[j] = ChessPack[i];
                        ExtraChessTiers[j] = 1;


                        Gameplay.ChessPool[ChessPack[i]] -= 1;
                        break;
                    }
                }
            }

            if (Data.Class1[ChessPack[i]] == SecondaryClass && Gold >= Data.Cost[ChessPack[i]] && Budget >= Data.Cost[ChessPack[i]])
            {
                for (int j = 0; j < ExtraChess.Length; j++)
                {
                    if (ExtraChess[j] == 666)
                    {
                        Gold -= Data.Cost[ChessPack[i]];
                        Budget -= Data.Cost[ChessPack[i]];

                        ExtraChess[j] = ChessPack[i];
                        ExtraChessTiers[j] = 1;

                        Gameplay.ChessPool[ChessPack[i]] -= 1;
                        break;
                    }
                }
            }

            if (Data.Race1[ChessPack[i]] == SecondaryRace && Gold >= Data.Cost[ChessPack[i]] && Budget >= Data.Cost[ChessPack[i]])
            {
                for (int j = 0; j < ExtraChess.Length; j++)
                {
                    if (ExtraChess[j] == 666)
                    {
                        Gold -= Data.Cost[ChessPack[i]];
                        Budget -= Data.Cost[ChessPack[i]];

                        ExtraChess[j] = ChessPack[i];
                        ExtraChessTiers[j] = 1;

                        Gameplay.ChessPool[ChessPack[i]] -= 1;
                        break;
                    }
                }
            }
            // The demon favourite is matched by the unit's name rather than its race or class.
            if (Data.Name[ChessPack[i]] == FavoriteDemon && Gold >= Data.Cost[ChessPack[i]] && Budget >= Data.Cost[ChessPack[i]])
            {

                for (int j = 0; j < ExtraChess.Length; j++)
                {
                    if (ExtraChess[j] == 666)
                    {
                        Gold -= Data.Cost[ChessPack[i]];
                        Budget -= Data.Cost[ChessPack[i]];

                        ExtraChess[j] = ChessPack[i];
                        Gameplay.ChessPool[ChessPack[i]] -= 1;
                        ExtraChessTiers[j] = 1;
                        break;
                    }
                }

            }

          

            if (FavoriteRandom == "")
            {
                
                FavoriteRandom = Data.Name[ChessPack[i]];
            }

            if (Data.Name[ChessPack[i]] == FavoriteRandom && Gold >= Data.Cost[ChessPack[i]] && Budget >= Data.Cost[ChessPack[i]])
            {

                for (int j = 0; j < ExtraChess.Length; j++)
                {
                    if (ExtraChess[j] == 666)
                    {
                        Gold -= Data.Cost[ChessPack[i]];
                        Budget -= Data.Cost[ChessPack[i]];

                        ExtraChess[j] = ChessPack[i];
                        Gameplay.ChessPool[ChessPack[i]] -= 1;
                        ExtraChessTiers[j] = 1;
                        break;
                    }
                }

            }

        }

    }




    #endregion


    #region GiveMethods 
    #region PackOfChess
    /// <summary>
    /// Six independent rolls, so the same unit can appear more than once.
    /// </summary>
    public void FormPack()
    {
        ChessPack[0] = ChessIndexPlease();
        ChessPack[1] = ChessIndexPlease();
        ChessPack[2] = ChessIndexPlease();
        ChessPack[3] = ChessIndexPlease();
        ChessPack[4] = ChessIndexPlease();
        ChessPack[5] = ChessIndexPlease();

    }
    #endregion

    #region Leveling

    public void AddExp(int _exp)
    {
        Exp += _exp;

        // Level becomes i where ExpLevels[i] <= Exp < ExpLevels[i + 1]. Example: thresholds
        // 0,1,3,6 with Exp 4 give Level 2. If Exp reaches the last threshold, no band matches and
        // Level is left as it was.
        for (int i = 0; i < ExpLevels.Length - 1; i++)
        {
            if (Exp >= ExpLevels[i] && Exp < ExpLevels[i + 1])
            {
                Level = i;
                break;
            }
        }
    }

    #endregion

    #region ChessStuff

    public int ChessIndexPlease()
    {
        // Roll 1 to 100 against the running thresholds. Units are laid out in blocks of 20 per
        // tier, so tier 3 units use indices 40 and up.
        int Chance = Random.Range(1, 101);
        int Tier = 1;
        int ChessIndex = 0;
        // Level 0 has no row in the chance tables and takes level 1's odds.
        int Row = Mathf.Max(Level, 1) - 1;
        // The bands do not overlap because the thresholds are running totals. Example: with 60 and
        // 90, a roll of 75 picks tier 2 and index 20 plus an offset below ChessOfTiersNums[1].
        if (Chance > 0 && Chance <= Tier1Chance[Row])
        {
            Tier = 1;
            ChessIndex = Random.Range(0, ChessOfTiersNums[Tier - 1]);
        }
        if (Chance > Tier1Chance[Row] && Chance <= Tier2Chance[Row])
        {
            Tier = 2;
            ChessIndex = 20 + Random.Range(0, ChessOfTiersNums[Tier - 1]);
        }
        if (Chance > Tier2Chance[Row] && Chance <= Tier3Chance[Row])
        {
            Tier = 3;
            ChessIndex = 40 + Random.Range(0, ChessOfTiersNums[Tier - 1]);
        }
        if (Chance > Tier3Chance[Row] && Chance <= Tier4Chance[Row])
        {
            Tier = 4;
            ChessIndex = 60 + Random.Range(0, ChessOfTiersNums[Tier - 1]);
        }
        if (Chance > Tier4Chance[Row] && Chance <= 100)
        {
            Tier = 5;
            ChessIndex = 80 + Random.Range(0, ChessOfTiersNums[Tier - 1]);
        }
        // A rejected unit leads to a whole new roll, tier included, repeated until CheckPool
        // accepts one.
        if (CheckPool(ChessIndex) == false)
        {
            ChessIndex = ChessIndexPlease();
        }
        return ChessIndex;
    }
    /// <summary>
    /// Accepts a unit with chance equal to the share of its pool still left. Example: 6 of 9 left
    /// accepts when the roll is under 0.667. A pool at 0 is never accepted, because the roll is
    /// never negative.
    /// </summary>
    private bool CheckPool(int _Index)
    {
        bool accepted = true;
        float roll = Random.Range(0f, 1f);

        float share = Gameplay.ChessPool[_Index] / (float)Gameplay.ChessPoolMax[_Index];
        if (roll < share) { accepted = true; }
        else { accepted = false; }
        return accepted;
    }
    #endregion
    #endregion
}
