using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The loot panel beside the inventory. While a crate is open, LootController keeps its five items
/// in slots 250–253 and 100, and this panel shows them in that order.
/// </summary>
public class LootVidget : MonoBehaviour
{
    public AllSlotsData AllSlots;
    public Image[] Images;
    public TextMeshProUGUI[] Nums;

    bool IsOpen;
    int OpenIndex;

    /// <summary>
    /// The slots of the open crate's items, in the crate's order.
    /// </summary>
    int[] LootSlots = { 250, 251, 252, 253, 100 };

    /// <summary>
    /// Opens crate lootIndex: its items move into the loot slots and are drawn.
    /// </summary>
    public void FormVidget(int lootIndex, string lootType)
    {
        IsOpen = true;
        OpenIndex = lootIndex;
        AllSlots.GetComponent<LootController>().OpenLootCrate(lootIndex);
        Refresh();
    }

    public void Refresh()
    {
        for (int i = 0; i < LootSlots.Length; i++)
        {
            ItemClass Item = AllSlots.AllSlotsItems[LootSlots[i]];
            Images[i].sprite = Item.ItemSprite;
            Nums[i].text = Item.Quantity.ToString();
            // As in the inventory, single items and empty slots show no count.
            if (Item.Type == "Tool" || Item.Type == "Weapon" || Item.Type == "Relic" || Nums[i].text == "0")
            {
                Nums[i].text = "";
            }
        }
    }

    /// <summary>
    /// Puts what is left in the loot slots back into the open crate. CloseAll calls it every time,
    /// so with no crate open it does nothing.
    /// </summary>
    public void Close()
    {
        if (IsOpen)
        {
            AllSlots.GetComponent<LootController>().CloseLootCrate(OpenIndex);
            IsOpen = false;
        }
    }
}
