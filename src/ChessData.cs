using UnityEngine;

/// <summary>
/// The catalogue of chess pieces, indexed by piece id: the shop, the board, the opponent and the
/// popups all read it. Pieces come in blocks of 20 ids per shop tier (cost 1 from 0, cost 2 from
/// 20, ...). The values are set on the object in the scene, like the game's other tables.
/// </summary>
public class ChessData : MonoBehaviour
{
    public string[] Name;
    /// <summary>Shop price, 1 to 5; the popups also colour by Cost - 1.</summary>
    public int[] Cost;
    public string[] Race1;
    public string[] Class1;
    /// <summary>A ranged piece fights from the back row and shoots a projectile.</summary>
    public bool[] Ranged;
    public string[] RaceText;
    public string[] ClassText;

    public Sprite[] Sprite;
    public Sprite[] Abilities;
    public Sprite[] ConcreteRace;
    public Sprite[] ConcreteClass;
    /// <summary>Bonus icons: 13 races and 10 classes in the order ChessPopVidget lists them.</summary>
    public Sprite[] Races_pics;
    public Sprite[] Classses_pics;
}
