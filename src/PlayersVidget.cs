/*
 * Fills a five-player summary panel from ChessPlayers with name, hp, level and gold text, plus ten
 * figure pictures and ten tier badges per player. The panel does not refresh itself, so FormVidget
 * must be called after ChessPlayers is filled. Each PicN and TierN array holds one Image per
 * player. The matching Players.FigureN and Players.TierN arrays hold indices, not sprites.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class PlayersVidget : MonoBehaviour
{
    public ChessPlayers Players;
    public ChessData Data;
    public Sprite[] Tiers;
    public TextMeshProUGUI[] T_Name;
    public TextMeshProUGUI[] T_Hp;
    public TextMeshProUGUI[] T_Level;
    public TextMeshProUGUI[] T_Gold;
    
    public Image[] Pic1;
    public Image[] Pic2;
    public Image[] Pic3;
    public Image[] Pic4;
    public Image[] Pic5;
    public Image[] Pic6;
    public Image[] Pic7;
    public Image[] Pic8;
    public Image[] Pic9;
    public Image[] Pic10;
    
    public Image[] Tier1;
    public Image[] Tier2;
    public Image[] Tier3;
    public Image[] Tier4;
    public Image[] Tier5;
    public Image[] Tier6;
    public Image[] Tier7;
    public Image[] Tier8;
    public Image[] Tier9;
    public Image[] Tier10;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void FormVidget()
    {
        // Five players are hard-coded, so every array used here, on this panel and in Players,
        // needs at least five entries.
        for (int p = 0; p < 5; p++)
        {
            T_Name[p].text = Players.Names[p];
            T_Hp[p].text = Players.Hp[p].ToString();
            T_Level[p].text = "Level " + Players.Lvl[p];
            T_Gold[p].text = Players.Gold[p] + "$";
            
            // Each figure index selects from Data.Sprite, so a figure value of 3 shows
            // Data.Sprite[3], and an index past the end of that array throws.
            Pic1[p].sprite = Data.Sprite[Players.Figure1[p]];
            Pic2[p].sprite = Data.Sprite[Players.Figure2[p]];
            Pic3[p].sprite = Data.Sprite[Players.Figure3[p]];
            Pic4[p].sprite = Data.Sprite[Players.Figure4[p]];
            Pic5[p].sprite = Data.Sprite[Players.Figure5[p]];
            Pic6[p].sprite = Data.Sprite[Players.Figure6[p]];
            Pic7[p].sprite = Data.Sprite[Players.Figure7[p]];
            Pic8[p].sprite = Data.Sprite[Players.Figure8[p]];
            Pic9[p].sprite = Data.Sprite[Players.Figure9[p]];
            Pic10[p].sprite = Data.Sprite[Players.Figure10[p]];
            
            // Tier values pick from the Tiers sprites the same way, so tier 0 shows Tiers[0].
            Tier1[p].sprite = Tiers[Players.Tier1[p]];
            Tier2[p].sprite = Tiers[Players.Tier2[p]];
            Tier3[p].sprite = Tiers[Players.Tier3[p]];
            Tier4[p].sprite = Tiers[Players.Tier4[p]];
            Tier5[p].sprite = Tiers[Players.Tier5[p]];
            Tier6[p].sprite = Tiers[Players.Tier6[p]];
            Tier7[p].sprite = Tiers[Players.Tier7[p]];
            Tier8[p].sprite = Tiers[Players.Tier8[p]];
            Tier9[p].sprite = Tiers[Players.Tier9[p]];
            Tier10[p].sprite = Tiers[Players.Tier10[p]];
        }
    }
}
