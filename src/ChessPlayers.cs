/*
 * Builds five sample players as parallel arrays, where index i in every array describes the same
 * player. Start first sizes each array to five, then fills them. Hp, stats, figure and tier values
 * are random, while each LocationN array holds the constant N for every player.
 */
using UnityEngine;

public class ChessPlayers : MonoBehaviour
{
    /// <summary>
    /// Each public array is indexed by player number 0 to 4, so the same index across all of them
    /// refers to one player.
    /// </summary>
    public string[] Names;
    public int[] Hp;
    public int[] Exp;
    public int[] Lvl;
    public int[] Gold;
    public int[] Figure1;
    public int[] Figure2;
    public int[] Figure3;
    public int[] Figure4;
    public int[] Figure5;
    public int[] Figure6;
    public int[] Figure7;
    public int[] Figure8;
    public int[] Figure9;
    public int[] Figure10;
    public int[] Tier1;
    public int[] Tier2;
    public int[] Tier3;
    public int[] Tier4;
    public int[] Tier5;
    public int[] Tier6;
    public int[] Tier7;
    public int[] Tier8;
    public int[] Tier9;
    public int[] Tier10;
    public int[] Location1;
    public int[] Location2;
    public int[] Location3;
    public int[] Location4;
    public int[] Location5;
    public int[] Location6;
    public int[] Location7;
    public int[] Location8;
    public int[] Location9;
    public int[] Location10;

    // Start is called before the first frame update
    void Start()
    {
        // CreatePlayers must run first because FillPlayers writes indices 0 to 4 and relies on
        // every array already having length 5.
        CreatePlayers();
        FillPlayers();
    }

    void CreatePlayers()
    {
        // Each call replaces whatever arrays were assigned before, including ones set in the
        // Inspector, with new zero-filled arrays of five.
        Names = new string[5];
        Hp = new int[5];
        Exp = new int[5];
        Lvl = new int[5];
        Gold = new int[5];
        Figure1 = new int[5];
        Figure2 = new int[5];
        Figure3 = new int[5];
        Figure4 = new int[5];
        Figure5 = new int[5];
        Figure6 = new int[5];
        Figure7 = new int[5];
        Figure8 = new int[5];
        Figure9 = new int[5];
        Figure10 = new int[5];
        Tier1 = new int[5];
        Tier2 = new int[5];
        Tier3 = new int[5];
        Tier4 = new int[5];
        Tier5 = new int[5];
        Tier6 = new int[5];
        Tier7 = new int[5];
        Tier8 = new int[5];
        Tier9 = new int[5];
        Tier10 = new int[5];
        Location1 = new int[5];
        Location2 = new int[5];
        Location3 = new int[5];
        Location4 = new int[5];
        Location5 = new int[5];
        Location6 = new int[5];
        Location7 = new int[5];
        Location8 = new int[5];
        Location9 = new int[5];
        Location10 = new int[5];
    }

    void FillPlayers()
    {
        for(int i = 0; i<5;i++)
        {
            // Names come out as Player220 through Player224 because i is appended to the literal.
            Names[i] = "Player22" + i;
            // Random.Range with int bounds excludes the upper bound, so Hp, Exp and Gold fall in 1
            // to 99 and Lvl in 1 to 9.
            Hp[i] = Random.Range(1,100);
            Exp[i] = Random.Range(1, 100);
            Lvl[i] = Random.Range(1, 10);
            Gold[i] = Random.Range(1, 100);
            // Figure values fall in 1 to 9 for the same reason.
            Figure1[i] = Random.Range(1, 10);
            Figure2[i] = Random.Range(1, 10);
            Figure3[i] = Random.Range(1, 10);
            Figure4[i] = Random.Range(1, 10);
            Figure5[i] = Random.Range(1, 10);
            Figure6[i] = Random.Range(1, 10);
            Figure7[i] = Random.Range(1, 10);
            Figure8[i] = Random.Range(1, 10);
            Figure9[i] = Random.Range(1, 10);
            Figure10[i] = Random.Range(1, 10);
            // Tier values fall in 0 to 2.
            Tier1[i] = Random.Range(0, 3);
            Tier2[i] = Random.Range(0, 3);
            Tier3[i] = Random.Range(0, 3);
            Tier4[i] = Random.Range(0, 3);
            Tier5[i] = Random.Range(0, 3);
            Tier6[i] = Random.Range(0, 3);
            Tier7[i] = Random.Range(0, 3);
            Tier8[i] = Random.Range(0, 3);
            Tier9[i] = Random.Range(0, 3);
            Tier10[i] = Random.Range(0, 3);
            // Locations are not random: every player gets 1 through 10 in Location1 through
            // Location10.
            Location1[i] = 1;
            Location2[i] = 2;
            Location3[i] = 3;
            Location4[i] = 4;
            Location5[i] = 5;
            Location6[i] = 6;
            Location7[i] = 7;
            Location8[i] = 8;
            Location9[i] = 9;
            Location10[i] = 10;
        }
    }
}
