// SKELETON: declarations only, to be written.
using UnityEngine;

public class LootVidget : MonoBehaviour
{
    public void Close() {}
    public void FormVidget(int lootIndex, string lootType) {}
    public void Refresh() {}
}
