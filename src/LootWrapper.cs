// SKELETON: declarations only, to be written.
using UnityEngine;

public class LootWrapper : MonoBehaviour
{
    public int ChestIndex;
    public ChestItem[] ChestItems;
    public void FormList(int chestIndex) {}
    public void TryToSwap(int from, int to) {}
}
