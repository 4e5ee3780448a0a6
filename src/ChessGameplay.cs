/*
 * Holds the player's level, experience, gold and HP, the five-slot shop and the unit pool that
 * ChessEnemyAI also draws from, and redraws the HUD each frame. Start keeps the raw tier
 * percentages for display, records each pool's starting count as its maximum and turns the tier
 * tables into running totals for ChessIndexPlease. Shop rolls favour units with more copies left.
 * CheckGold and MinusGold let callers test and pay for a shop slot.
 */
using UnityEngine;
using TMPro;
public class ChessGameplay : MonoBehaviour
{
    public int Level;
    public int Exp;
    public int Hp;
    public int Gold;
    public ChessData Data;
    public ChessRounds Rounds;
    public FieldData Field; 

    /// <summary>
    /// Remaining copies per unit index, decremented by ChessEnemyAI purchases.
    /// </summary>
    public int[] ChessPool;

    


    public int[] ChessPoolMax;



    /// <summary>
    /// Raw per-level percentages, kept so the HUD can show each tier's own odds after Start has
    /// summed the public tables.
    /// </summary>
    private int[] _Tier1Chance = new int[10];
    private int[] _Tier2Chance = new int[10];
    private int[] _Tier3Chance = new int[10];
    private int[] _Tier4Chance = new int[10];
    private int[] _Tier5Chance = new int[10];

    //Chances
    public int[] Tier1Chance;
    public int[] Tier2Chance;
    public int[] Tier3Chance;
    public int[] Tier4Chance;
    public int[] Tier5Chance;

    public int[] ChessOfTiersNums;

 


    public int[] ChessPack;
    public bool[] EnabledSlots;




    //////Texts


    public TextMeshProUGUI T_HP;
    public TextMeshProUGUI T_Gold;
    public TextMeshProUGUI T_Level;
    public TextMeshProUGUI T_Exp;

    public TextMeshProUGUI T_Chess;
    public TextMeshProUGUI T_Round;

    public TextMeshProUGUI T_Chance1;
    public TextMeshProUGUI T_Chance2;
    public TextMeshProUGUI T_Chance3;
    public TextMeshProUGUI T_Chance4;
    public TextMeshProUGUI T_Chance5;

    public int[] ExpLevels;
    // Start is called before the first frame update
    void Start()
    {
        // Must run before the accumulation below, or the copies would hold running totals.
        for (int i = 0; i < _Tier1Chance.Length; i++)
        {
            _Tier1Chance[i] = Tier1Chance[i];
            _Tier2Chance[i] = Tier2Chance[i];
            _Tier3Chance[i] = Tier3Chance[i];
            _Tier4Chance[i] = Tier4Chance[i];
            _Tier5Chance[i] = Tier5Chance[i];

        }

        // The starting pool becomes the maximum that CheckPool divides by, so every share starts
        // at 1.
        for (int i = 0; i < ChessPoolMax.Length; i++)
        {
            ChessPoolMax[i] = ChessPool[i];
        }
        // Same running-total conversion as in ChessEnemyAI; the order of the additions matters.
        for (int i = 0; i < Tier1Chance.Length; i++)
        {
            Tier2Chance[i] += Tier1Chance[i];
            Tier3Chance[i] += Tier2Chance[i];
            Tier4Chance[i] += Tier3Chance[i];
            Tier5Chance[i] += Tier4Chance[i];
        }
    }

    public void AddExp(int _Exp)
    {
        Exp += _Exp;

        for (int i = 0; i < ExpLevels.Length - 1; i++)
        {
            if (Exp >= ExpLevels[i] && Exp < ExpLevels[i + 1])
            {
                Level = i;
                break;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Progress inside the current level. Example: thresholds 0,2,6 with Exp 4 at Level 1 show
        // "( 2 / 4 )". This reads ExpLevels[Level + 1], so Level must stay below the last
        // threshold index.
        int exptoup = Exp - ExpLevels[Level];

        T_HP.text = Hp.ToString();
        T_Level.text = "Level " + Level.ToString();
        T_Exp.text = "( " + exptoup + " / " + (ExpLevels[Level + 1] - ExpLevels[Level]).ToString() + " )";
        T_Gold.text = Gold.ToString() + " $";

        T_Chess.text = Field.Slots.ToString() +" / "+ Level.ToString();

        // Turns the unit count red when more field slots are in use than Level allows.
        if (Field.Slots > Level) { T_Chess.color = new Color(1, 0, 0); }
        else { T_Chess.color = new Color(1, 1, 1); }

        T_Round.text = "Round " + Rounds.CurrentRound;


        // Level 0 has no row in the chance tables, so the odds labels are left as they are.
        if (Level >= 1)
        {
            T_Chance1.text = _Tier1Chance[Level - 1].ToString() + "%";
            T_Chance2.text = _Tier2Chance[Level - 1].ToString() + "%";
            T_Chance3.text = _Tier3Chance[Level - 1].ToString() + "%";
            T_Chance4.text = _Tier4Chance[Level - 1].ToString() + "%";
            T_Chance5.text = _Tier5Chance[Level - 1].ToString() + "%";
        }
    }


    #region GiveMethods 
    #region ChessPack
    /// <summary>
    /// Re-enables all five slots before rolling, so each new pack can be bought from again.
    /// </summary>
    public void FormPack()
    {
        EnabledSlots[0] = true;
        EnabledSlots[1] = true;
        EnabledSlots[2] = true;
        EnabledSlots[3] = true;
        EnabledSlots[4] = true;
        ChessPack[0] = ChessIndexPlease();
        ChessPack[1] = ChessIndexPlease();
        ChessPack[2] = ChessIndexPlease();
        ChessPack[3] = ChessIndexPlease();
        ChessPack[4] = ChessIndexPlease();

    }
    /// <summary>
    /// Pairs with MinusGold: a caller checks the slot's cost first, because MinusGold deducts
    /// without checking.
    /// </summary>
    public bool CheckGold(int _Slot)
    {
        bool result = false;
        if (Gold >= Data.Cost[ChessPack[_Slot]]) { result = true; }

        return result;
    }
    public void MinusGold(int _Slot)
    {
        Gold -= Data.Cost[ChessPack[_Slot]];
    }



    #endregion

    #region ChessIndexPLease


    /// <summary>
    /// Works like ChessEnemyAI.ChessIndexPlease, but uses the player's Level and tables and reads
    /// ChessPool directly.
    /// </summary>
    public int ChessIndexPlease()
    {
        int Chance = Random.Range(1, 101);
        int Tier = 1;
        int ChessIndex = 0;
        // Level 0 has no row in the chance tables and takes level 1's odds.
        int Row = Mathf.Max(Level, 1) - 1;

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

        if (CheckPool(ChessIndex) == false)
        {
            ChessIndex = ChessIndexPlease();
        }
        return ChessIndex;
    }

    private bool CheckPool(int _Index)
    {
        bool accepted = true;
        float roll = Random.Range(0f, 1f);
        float share = ChessPool[_Index] / (float)ChessPoolMax[_Index];
        if (roll < share) { accepted = true; }
        else { accepted = false; }
        return accepted;
    }


    #endregion



    #endregion
}
