// SKELETON: declarations only, to be written.
using UnityEngine;

public class ChessBase : MonoBehaviour
{
    public int SellCost;
}
