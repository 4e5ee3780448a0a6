/*
 * Moves item stacks between backpack slots, the current resource place's tool slot and its loot
 * slots, then redraws and saves. A slot is an id in InvData.ArrayOfInventory plus a count at the
 * same index of ArrayOfInventoryNums, and an id of 0 means empty. ResourcePlaces and
 * ResourcePlacesNums hold the same pairs for each place: the row is ResControl.PlaceIndex, column
 * 0 holds the tool, and loot moves read column b - 601. Every public move ends with FormList,
 * which pushes all slots to their views and calls InvData.Save. The tool and loot moves refresh
 * ResControl's list first.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryScreen : MonoBehaviour
{
    /// <summary>
    /// Owns the id and count arrays that every move here edits in pairs.
    /// </summary>
    public InventoryData InvData;
    /// <summary>
    /// One view per backpack slot, matched by index, so the inventory arrays need at least
    /// Items.Length entries for FormList.
    /// </summary>
    public BackpackItemClick[] Items = new BackpackItemClick[12];

    /// <summary>
    /// Supplies PlaceIndex, the ResourcePlaces row used by tool and loot moves, plus the tool
    /// check, the timer and the working flag.
    /// </summary>
    public ResourceControl ResControl;
    void Start()
    {
       
    }

    /// <summary>
    /// Drops slot a onto slot b. Different ids trade places along with their counts. Equal ids
    /// either merge into b or trade counts, depending on whether the id can be split.
    /// </summary>
    public void SwapItems(int a, int b)
    {
        if (a != b)
        {
            if (InvData.ArrayOfInventory[a] != InvData.ArrayOfInventory[b]) // Если предметы разные
            {
                int temp = InvData.ArrayOfInventory[a];
                InvData.ArrayOfInventory[a] = InvData.ArrayOfInventory[b];
                InvData.ArrayOfInventory[b] = temp;
                int temp2 = InvData.ArrayOfInventoryNums[a];
                InvData.ArrayOfInventoryNums[a] = InvData.ArrayOfInventoryNums[b];
                InvData.ArrayOfInventoryNums[b] = temp2;
            } 
            else if (InvData.GetComponent<SplitableConsumable>().CheckSplitable(a)) // Если предметы одинаковые
            {
                // Merge into b, then empty a. For example, a holding 3 and b holding 5 of the same
                // id leaves b at 8 and a at id 0 with count 0.
                InvData.ArrayOfInventoryNums[b] = InvData.ArrayOfInventoryNums[b] + InvData.ArrayOfInventoryNums[a];
                InvData.ArrayOfInventory[a] = 0;
                InvData.ArrayOfInventoryNums[a] = 0;
            }
            else
            {
                // The ids are equal here, so only the counts actually change places.
                int temp = InvData.ArrayOfInventory[a];
                InvData.ArrayOfInventory[a] = InvData.ArrayOfInventory[b];
                InvData.ArrayOfInventory[b] = temp;
                int temp2 = InvData.ArrayOfInventoryNums[a];
                InvData.ArrayOfInventoryNums[a] = InvData.ArrayOfInventoryNums[b];
                InvData.ArrayOfInventoryNums[b] = temp2;
            }
        }
        // Runs even when a == b, so a drop onto the same slot still redraws and saves.
        FormList();
    }
    /// <summary>
    /// Value 601 for b stands for the tool slot of the current place. Any other b is a backpack
    /// slot that receives the place's tool.
    /// </summary>
    public void TryToSwapTool(int a, int b) // a - с чем меняем, b - куда
    {
        // Tool dragged out of the place into backpack slot b.
        if (b != 601)
        {

            // Slot b already holds a tool, so both the ids and the counts trade places with the
            // place's tool.
            if (ResControl.CheckTool(InvData.ArrayOfInventory[b]))
            {
                // Swap

                int temp = InvData.ResourcePlaces[ResControl.PlaceIndex, 0];
                InvData.ResourcePlaces[ResControl.PlaceIndex, 0] = InvData.ArrayOfInventory[b];
                InvData.ArrayOfInventory[b] = temp;

                int temp2 = InvData.ResourcePlacesNums[ResControl.PlaceIndex, 0];
                InvData.ResourcePlacesNums[ResControl.PlaceIndex, 0] = InvData.ArrayOfInventoryNums[b];
                InvData.ArrayOfInventoryNums[b] = temp2;
                // Each tool change resets ResControl's tool timer, in this branch and in the 601
                // branch below.
                ResControl.ResetToolTimer();
            } else  if (InvData.ArrayOfInventory[b] != 0)
            {
                // Slot b holds something that is not a tool, so the current tool goes to the first
                // empty slot instead and work stops; with no empty slot it stays where it is.
                for (int i = 0; i < InvData.ArrayOfInventory.Length; i++) // Ставим инструмент в любую ячейку
                {
                    if (InvData.ArrayOfInventory[i] == 0)
                    {
                        InvData.ArrayOfInventory[i] = InvData.ResourcePlaces[ResControl.PlaceIndex, 0];
                        InvData.ArrayOfInventoryNums[i] = InvData.ResourcePlacesNums[ResControl.PlaceIndex, 0];
                        InvData.ResourcePlaces[ResControl.PlaceIndex, 0] = 0;
                        InvData.ResourcePlacesNums[ResControl.PlaceIndex, 0] = 0;
                        ResControl.IsWorking = false;
                        break;
                    }
                }
            }
            else
            {
                // Slot b is empty, so the tool moves there whole, the place is left without a tool
                // and work stops.
                InvData.ArrayOfInventory[b] = InvData.ResourcePlaces[ResControl.PlaceIndex, 0];
                InvData.ArrayOfInventoryNums[b] = InvData.ResourcePlacesNums[ResControl.PlaceIndex, 0];

                InvData.ResourcePlaces[ResControl.PlaceIndex, 0] = 0;
                InvData.ResourcePlacesNums[ResControl.PlaceIndex, 0] = 0;
                ResControl.IsWorking = false;
            }
        } else
        {
            // Slot a was dropped onto the tool slot. It is swapped in only when CheckTool accepts
            // its id; otherwise nothing changes.
            if (ResControl.CheckTool(InvData.ArrayOfInventory[a]))
            {
                int temp = InvData.ResourcePlaces[ResControl.PlaceIndex, 0];
                InvData.ResourcePlaces[ResControl.PlaceIndex, 0] = InvData.ArrayOfInventory[a];
                InvData.ArrayOfInventory[a] = temp;

                int temp2 = InvData.ResourcePlacesNums[ResControl.PlaceIndex, 0];
                InvData.ResourcePlacesNums[ResControl.PlaceIndex, 0] = InvData.ArrayOfInventoryNums[a];
                InvData.ArrayOfInventoryNums[a] = temp2;
                ResControl.ResetToolTimer();
            }
        }
        
        // ResControl's list is rebuilt before the backpack so both views show the new tool slot.
        ResControl.FormList();
        FormList();
    }
    /// <summary>
    /// Moves the whole loot stack at column b - 601 of the current place into the backpack and
    /// empties that loot slot.
    /// </summary>
    public void TryToTakeLoot(int b, int a) // b - из, a - куда
    {
        if (a != b)
        {
            // Target empty or holding the same id: the counts add up. For example, 4 in slot a
            // plus 3 of the same id gives 7, and the loot slot becomes 0/0.
            if (InvData.ArrayOfInventory[a] == 0 || InvData.ArrayOfInventory[a] == InvData.ResourcePlaces[ResControl.PlaceIndex, b - 601])
            {
                InvData.ArrayOfInventory[a] = InvData.ResourcePlaces[ResControl.PlaceIndex, b - 601];
                InvData.ArrayOfInventoryNums[a] = InvData.ArrayOfInventoryNums[a] + InvData.ResourcePlacesNums[ResControl.PlaceIndex, b - 601];
                InvData.ResourcePlaces[ResControl.PlaceIndex, b - 601] = 0;
                InvData.ResourcePlacesNums[ResControl.PlaceIndex, b - 601] = 0;
            } else
            {
                // Otherwise the first slot that holds the same id, or else the first empty one, takes
                // the loot; with none the loot stays in place.
                bool HasSameItem = System.Array.IndexOf(InvData.ArrayOfInventory, InvData.ResourcePlaces[ResControl.PlaceIndex, b - 601]) >= 0;
                // When the id is already somewhere in the backpack, HasSameItem makes the loop
                // skip empty slots, so the loot always stacks onto the first matching slot.
                for (int i = 0; i < InvData.ArrayOfInventory.Length; i++)
                {
                    if ((InvData.ArrayOfInventory[i] == 0 && !HasSameItem) || InvData.ArrayOfInventory[i] == InvData.ResourcePlaces[ResControl.PlaceIndex, b - 601])
                    {
                        InvData.ArrayOfInventory[i] = InvData.ResourcePlaces[ResControl.PlaceIndex, b - 601];
                        InvData.ArrayOfInventoryNums[i] = InvData.ArrayOfInventoryNums[i] + InvData.ResourcePlacesNums[ResControl.PlaceIndex, b - 601];
                        InvData.ResourcePlaces[ResControl.PlaceIndex, b - 601] = 0;
                        InvData.ResourcePlacesNums[ResControl.PlaceIndex, b - 601] = 0;
                        break;
                    }
                }

            }
        }
        ResControl.FormList();
        FormList();
    }

    /// <summary>
    /// Redraws slots 0 to Items.Length - 1 from the arrays, then saves, so every move is persisted
    /// as soon as it is shown.
    /// </summary>
    public void FormList()
    {
        for (int i = 0; i < Items.Length; i++)
        {
            Items[i].FormItem(InvData.ArrayOfInventory[i], InvData.ArrayOfInventoryNums[i]);
        }
        InvData.Save();
    }
}
