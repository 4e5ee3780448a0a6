/*
 * One action button that deletes, splits or uses the item in a backpack slot, depending on which
 * flags are set. Activate shows the button for a slot at alpha 0.4 and clears Available when the
 * slot's id is in the matching forbidden list. PerformAction checks the same lists before it acts.
 * Deactivate hides the button again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemActions : MonoBehaviour
{
    public bool Delete;
    public bool Split;
    public bool Use;
    /// <summary>
    /// Set to true by Start and at the top of Activate, and set to false by a forbidden id or by
    /// Deactivate. Delete never changes it.
    /// </summary>
    public bool Available;
    public InventoryData InvData;
    public int[] ForbiddenToSplit;
    public int[] ForbiddenToUse;
    public HealHelper Hp;
    Image Pic;

    bool FoundEmptySlot;

    void Start()
    {
        Pic = GetComponent<Image>();
        Pic.color = new Color(1, 1, 1, 0);
        Available = true;
    }

    /// <summary>
    /// The flags are checked in the order delete, split, use, and each enabled action runs.
    /// </summary>
    public void PerformAction(int Index)
    {
        if (Delete)
        {
            DeleteItem(Index);
        }
        if (Split)
        {
            bool found = false;
            for (int i = 0; i < ForbiddenToSplit.Length; i++)
            {
                if (InvData.ArrayOfInventory[Index] == ForbiddenToSplit[i])
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                SplitItem(Index);
            }
        }
        if (Use)
        {
            bool found = false;
            for (int i = 0; i < ForbiddenToUse.Length; i++)
            {
                if (InvData.ArrayOfInventory[Index] == ForbiddenToUse[i])
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                UseItem(Index);
            }
        }
    }
    public void DeleteItem(int Index)
    {
        InvData.ArrayOfInventory[Index] = 0;
        InvData.ArrayOfInventoryNums[Index] = 0;
    }

    /// <summary>
    /// Splits only a stack of more than 1 and only when an empty slot exists. The first empty slot
    /// gets half of the stack.
    /// </summary>
    public void SplitItem(int Index)
    {
        FoundEmptySlot = false;
        int SlotIndex = 0;
        if (InvData.ArrayOfInventoryNums[Index] > 1)
        {
            for (int i = 0; i < InvData.ArrayOfInventory.Length; i++)
            {
                if (InvData.ArrayOfInventory[i] == 0)
                {
                    FoundEmptySlot = true;
                    SlotIndex = i;
                    break;
                }
            }
            if (FoundEmptySlot)
            {
                // Integer halving leaves a remainder of one for odd counts, and the original slot
                // gets it back. For example, 7 becomes 4 and 3, while 6 becomes 3 and 3.
                int N1 = InvData.ArrayOfInventoryNums[Index];
                InvData.ArrayOfInventoryNums[Index] = InvData.ArrayOfInventoryNums[Index] / 2;
                InvData.ArrayOfInventory[SlotIndex] = InvData.ArrayOfInventory[Index];
                InvData.ArrayOfInventoryNums[SlotIndex] = InvData.ArrayOfInventoryNums[Index];
                if (N1 != InvData.ArrayOfInventoryNums[Index] + InvData.ArrayOfInventoryNums[SlotIndex])
                {
                    InvData.ArrayOfInventoryNums[Index] = InvData.ArrayOfInventoryNums[Index] + 1;
                }
            }
        }
    }

    /// <summary>
    /// Split and Use each check their own list and can clear Available. Delete only shows the
    /// button.
    /// </summary>
    public void Activate(int Index)
    {
        Available = true;
        if (Split)
        {
            bool found = false;
            for (int i = 0; i < ForbiddenToSplit.Length; i++)
            {
                if (InvData.ArrayOfInventory[Index] == ForbiddenToSplit[i])
                {
                    found = true;
                    print("Okay");
                    break;
                }
            }
            if (!found)
            {
                Pic.color = new Color(1, 1, 1, 0.4f);
            } else
            {
                Available = false;
            }
        }
        if (Use)
        {
            bool found = false;
            for (int i = 0; i < ForbiddenToUse.Length; i++)
            {
                if (InvData.ArrayOfInventory[Index] == ForbiddenToUse[i])
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                Pic.color = new Color(1, 1, 1, 0.4f);
            } else
            {
                Available = false;
            }
        }
        if (Delete)
        {
            Pic.color = new Color(1, 1, 1, 0.4f);
        }
    }
    public void Deactivate()
    {
        Available = false;
        Pic.color = new Color(1, 1, 1, 0);
    }

    /// <summary>
    /// Takes one item from the stack and passes the item's id, not its count, to Hp.Heal. The slot
    /// is cleared when the count reaches 0.
    /// </summary>
    public void UseItem(int Index)
    {
        InvData.ArrayOfInventoryNums[Index]--;
        Hp.Heal(InvData.ArrayOfInventory[Index]);
        if (InvData.ArrayOfInventoryNums[Index] <= 0)
        {
            InvData.ArrayOfInventory[Index] = 0;
        }
    }
}
