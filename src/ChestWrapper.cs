/*
 * Shows one chest's contents and moves items between that chest and the player's inventory, both
 * stored in InventoryData. Slot numbers of 700 and above address chest slots (minus 700) in the
 * ChestIndex row of ChestsItems and ChestsItemsNums. Lower numbers address ArrayOfInventory and
 * ArrayOfInventoryNums. TryToSwap only edits these arrays, while FormList copies the chest row
 * into the ChestItem slots, so FormList has to run again for the UI to show a swap. SprAndTitles
 * is fetched in Start, so FormList relies on Start having run.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

public class ChestWrapper : MonoBehaviour
{
    /// <summary>
    /// One entry per visible slot; FormList walks the whole array, so its length sets how many
    /// columns of the chest row are read.
    /// </summary>
    public ChestItem[] ChestItems = new ChestItem[16];
    public int ChestIndex;
    public InventoryData InvData;
    SpritesAndTitles SprAndTitles;
    void Start()
    {
        SprAndTitles = InvData.GetComponent<SpritesAndTitles>();
    }
    /// <summary>
    /// Item ids double as indexes into ItemSprites, and each slot's Index is set to the id so drags
    /// and tooltips know what it holds.
    /// </summary>
    public void FormList()
    {
        for (int i = 0; i < ChestItems.Length; i++)
        {
            ChestItems[i].ItemSprite.sprite = SprAndTitles.ItemSprites[InvData.ChestsItems[ChestIndex,i]];
            ChestItems[i].Nums.text = InvData.ChestsItemsNums[ChestIndex, i].ToString();
            // A count of 0 is shown as a blank label rather than the digit.
            if (ChestItems[i].Nums.text == "0")
            {
                ChestItems[i].Nums.text = "";
            }
            ChestItems[i].Index = InvData.ChestsItems[ChestIndex, i];
        }
    }
    /// <summary>
    /// Example: From 703 and To 5 take chest slot 3 and inventory slot 5. Different ids swap item
    /// and count. Equal ids that CheckSplitableFurnance accepts are stacked into slot 5, and chest
    /// slot 3 is set to id 0 with count 0. Equal ids it rejects are swapped. Equal From and To, or
    /// two inventory slots, change nothing.
    /// </summary>
    public void TryToSwap(int From, int To)
    {
        if (From != To)
        {
            if (From >= 700)
            {
                if (To >= 700)
                {
                    // Both numbers are chest slots, so both drop the 700 offset before indexing
                    // the chest row.
                    To -= 700;
                    From -= 700;
                    if (InvData.ChestsItems[ChestIndex, To] != InvData.ChestsItems[ChestIndex, From])
                    {                                          
                        int SwapItem = InvData.ChestsItems[ChestIndex, From];
                        InvData.ChestsItems[ChestIndex, From] = InvData.ChestsItems[ChestIndex, To];
                        InvData.ChestsItems[ChestIndex, To] = SwapItem;
                        int SwapNums = InvData.ChestsItemsNums[ChestIndex, From];
                        InvData.ChestsItemsNums[ChestIndex, From] = InvData.ChestsItemsNums[ChestIndex, To];
                        InvData.ChestsItemsNums[ChestIndex, To] = SwapNums;
                    }
                    else
                    {
                        // Same id in both chest slots: the stack check is made on the source item,
                        // and a stackable source is folded into the target and its slot emptied.
                        if (InvData.GetComponent<SplitableConsumable>().CheckSplitableFurnance(InvData.ChestsItems[ChestIndex, From]))
                        {
                            InvData.ChestsItemsNums[ChestIndex, To] = InvData.ChestsItemsNums[ChestIndex, To] + InvData.ChestsItemsNums[ChestIndex, From];
                            InvData.ChestsItems[ChestIndex, From] = 0;
                            InvData.ChestsItemsNums[ChestIndex, From] = 0;
                        }
                        else
                        {
                            int SwapItem = InvData.ChestsItems[ChestIndex, From];
                            InvData.ChestsItems[ChestIndex, From] = InvData.ChestsItems[ChestIndex, To];
                            InvData.ChestsItems[ChestIndex, To] = SwapItem;
                            int SwapNums = InvData.ChestsItemsNums[ChestIndex, From];
                            InvData.ChestsItemsNums[ChestIndex, From] = InvData.ChestsItemsNums[ChestIndex, To];
                            InvData.ChestsItemsNums[ChestIndex, To] = SwapNums;
                        }
                       
                    }
                }
                else
                {
                    // Only the source is a chest slot; To already indexes the inventory arrays
                    // directly.
                    From -= 700;
                    if (InvData.ArrayOfInventory[To] != InvData.ChestsItems[ChestIndex, From])
                    {
                        int SwapItem = InvData.ChestsItems[ChestIndex, From];
                        InvData.ChestsItems[ChestIndex, From] = InvData.ArrayOfInventory[To];
                        InvData.ArrayOfInventory[To] = SwapItem;
                        int SwapNums = InvData.ChestsItemsNums[ChestIndex, From];
                        InvData.ChestsItemsNums[ChestIndex, From] = InvData.ArrayOfInventoryNums[To];
                        InvData.ArrayOfInventoryNums[To] = SwapNums;
                    }
                    else
                    {
                        if (InvData.GetComponent<SplitableConsumable>().CheckSplitableFurnance(InvData.ChestsItems[ChestIndex, From]))
                        {
                            // The chest slot's count is added to the inventory slot's, then the
                            // chest slot is cleared to id 0 and count 0.
                            InvData.ArrayOfInventoryNums[To] = InvData.ArrayOfInventoryNums[To] + InvData.ChestsItemsNums[ChestIndex, From];
                            InvData.ChestsItems[ChestIndex, From] = 0;
                            InvData.ChestsItemsNums[ChestIndex, From] = 0;
                        }
                        else
                        {
                            int SwapItem = InvData.ChestsItems[ChestIndex, From];
                            InvData.ChestsItems[ChestIndex, From] = InvData.ArrayOfInventory[To];
                            InvData.ArrayOfInventory[To] = SwapItem;
                            int SwapNums = InvData.ChestsItemsNums[ChestIndex, From];
                            InvData.ChestsItemsNums[ChestIndex, From] = InvData.ArrayOfInventoryNums[To];
                            InvData.ArrayOfInventoryNums[To] = SwapNums;
                        }

                       
                    }

                }
            }
            else
            {
                // Inventory source and chest target; with both below 700 no branch matches and
                // nothing moves.
                if (To >= 700)
                {
                    To -= 700;
                    if (InvData.ArrayOfInventory[From] != InvData.ChestsItems[ChestIndex, To])
                    {
                        int SwapItem = InvData.ArrayOfInventory[From];
                        InvData.ArrayOfInventory[From] = InvData.ChestsItems[ChestIndex, To];
                        InvData.ChestsItems[ChestIndex, To] = SwapItem;
                        int SwapNums = InvData.ArrayOfInventoryNums[From];
                        InvData.ArrayOfInventoryNums[From] = InvData.ChestsItemsNums[ChestIndex, To];
                        InvData.ChestsItemsNums[ChestIndex, To] = SwapNums;
                    }
                    else
                    {
                        // Here the stack check reads the target chest item, which holds the same
                        // id as the source.
                        if (InvData.GetComponent<SplitableConsumable>().CheckSplitableFurnance(InvData.ChestsItems[ChestIndex, To]))
                        {
                            InvData.ChestsItemsNums[ChestIndex, To] = InvData.ChestsItemsNums[ChestIndex, To] + InvData.ArrayOfInventoryNums[From];
                            InvData.ArrayOfInventory[From] = 0;
                            InvData.ArrayOfInventoryNums[From] = 0;
                        }
                        else
                        {
                            int SwapItem = InvData.ArrayOfInventory[From];
                            InvData.ArrayOfInventory[From] = InvData.ChestsItems[ChestIndex, To];
                            InvData.ChestsItems[ChestIndex, To] = SwapItem;
                            int SwapNums = InvData.ArrayOfInventoryNums[From];
                            InvData.ArrayOfInventoryNums[From] = InvData.ChestsItemsNums[ChestIndex, To];
                            InvData.ChestsItemsNums[ChestIndex, To] = SwapNums;
                        }                                             
                    }
                }                
            }                  
       }
    }
}
