using UnityEngine;

/// <summary>
/// The loot twin of ChestWrapper: shows one loot row of InventoryData.LootItems and moves items
/// between loot and backpack. Ids of 800 and above are loot slots, so subtracting 800 gives the
/// column; lower ids index the backpack array.
/// </summary>
public class LootWrapper : MonoBehaviour
{
    public ChestItem[] ChestItems = new ChestItem[6];
    public int ChestIndex;
    public InventoryData InvData;
    SpritesAndTitles SprAndTitles;
    void Start()
    {
        SprAndTitles = InvData.GetComponent<SpritesAndTitles>();
    }

    /// <summary>
    /// Opens loot row chestIndex and draws its slots; a count of zero is shown as blank.
    /// </summary>
    public void FormList(int chestIndex)
    {
        ChestIndex = chestIndex;
        for (int i = 0; i < ChestItems.Length; i++)
        {
            ChestItems[i].ItemSprite.sprite = SprAndTitles.ItemSprites[InvData.LootItems[ChestIndex, i]];
            ChestItems[i].Nums.text = InvData.LootItemsNums[ChestIndex, i].ToString();
            if (ChestItems[i].Nums.text == "0")
            {
                ChestItems[i].Nums.text = "";
            }
            ChestItems[i].Index = InvData.LootItems[ChestIndex, i];
        }
    }

    /// <summary>
    /// Different ids swap id and count; the same id merges into the target when SplitableConsumable
    /// lets it stack, else the two stacks swap. Backpack to backpack is left to InventoryScreen.
    /// </summary>
    public void TryToSwap(int From, int To)
    {
        if (From == To)
        {
            return;
        }
        if (From >= 800 && To >= 800)
        {
            From -= 800;
            To -= 800;
            if (InvData.LootItems[ChestIndex, From] == InvData.LootItems[ChestIndex, To] && Stacks(InvData.LootItems[ChestIndex, From]))
            {
                InvData.LootItemsNums[ChestIndex, To] += InvData.LootItemsNums[ChestIndex, From];
                InvData.LootItems[ChestIndex, From] = 0;
                InvData.LootItemsNums[ChestIndex, From] = 0;
            }
            else
            {
                int item = InvData.LootItems[ChestIndex, From];
                InvData.LootItems[ChestIndex, From] = InvData.LootItems[ChestIndex, To];
                InvData.LootItems[ChestIndex, To] = item;
                int nums = InvData.LootItemsNums[ChestIndex, From];
                InvData.LootItemsNums[ChestIndex, From] = InvData.LootItemsNums[ChestIndex, To];
                InvData.LootItemsNums[ChestIndex, To] = nums;
            }
        }
        else if (From >= 800)
        {
            // Loot to backpack: only From carries the 800 offset.
            Exchange(From - 800, To, true);
        }
        else if (To >= 800)
        {
            Exchange(To - 800, From, false);
        }
    }

    /// <summary>
    /// Moves between loot column and backpack slot; the stack moves into the target side.
    /// </summary>
    void Exchange(int column, int slot, bool toBackpack)
    {
        if (InvData.ArrayOfInventory[slot] == InvData.LootItems[ChestIndex, column] && Stacks(InvData.LootItems[ChestIndex, column]))
        {
            if (toBackpack)
            {
                InvData.ArrayOfInventoryNums[slot] += InvData.LootItemsNums[ChestIndex, column];
                InvData.LootItems[ChestIndex, column] = 0;
                InvData.LootItemsNums[ChestIndex, column] = 0;
            }
            else
            {
                InvData.LootItemsNums[ChestIndex, column] += InvData.ArrayOfInventoryNums[slot];
                InvData.ArrayOfInventory[slot] = 0;
                InvData.ArrayOfInventoryNums[slot] = 0;
            }
        }
        else
        {
            int item = InvData.LootItems[ChestIndex, column];
            InvData.LootItems[ChestIndex, column] = InvData.ArrayOfInventory[slot];
            InvData.ArrayOfInventory[slot] = item;
            int nums = InvData.LootItemsNums[ChestIndex, column];
            InvData.LootItemsNums[ChestIndex, column] = InvData.ArrayOfInventoryNums[slot];
            InvData.ArrayOfInventoryNums[slot] = nums;
        }
    }

    bool Stacks(int item)
    {
        return InvData.GetComponent<SplitableConsumable>().CheckSplitableFurnance(item);
    }
}
