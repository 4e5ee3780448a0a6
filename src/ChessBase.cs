using UnityEngine;

/// <summary>
/// What a piece is worth to its owner: the gold the sell grid pays for it. ChessLogic sets it when
/// the piece's stats are made.
/// </summary>
public class ChessBase : MonoBehaviour
{
    public int SellCost;
}
