/*
 * Upgrades the relic in slot 221 by spending Magic Essence gathered from slots 0 to 11. The
 * relic's Description2 string acts as its level: "1" costs 10, "2" costs 30, and success advances
 * the level one step. After that the essence stacks are merged into one leftover stack, the slots
 * are refreshed and the enchant widget is redrawn.
 */
using System;
using UnityEngine;

public class EnchantBtn : MonoBehaviour
{
    public AllSlotsData AllSlots;
    public EnchantVidget EnchantV;
    

    public void DownState()
    {
        transform.localScale = new Vector3(0.75f, 0.75f, 1f);
    }
    public void UpState()
    {
        transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        TryToUpgrade();
    }
    void TryToUpgrade()
    {
        int EssenceNum = 0;
        int EssenceNeed = 0;
        // Any other level leaves the cost at 0.
        if(AllSlots.AllSlotsItems[221].Description2 == "1")
        {
            EssenceNeed = 10;
        }
        if (AllSlots.AllSlotsItems[221].Description2 == "2")
        {
            EssenceNeed = 30;
        }
        for (int i = 0; i < 12; i++)
        {
            if (AllSlots.AllSlotsItems[i].Description1 == "Magic Essence")
            {
                EssenceNum += AllSlots.AllSlotsItems[i].Quantity;
            }
        }
        if(EssenceNum >= EssenceNeed)
        {
            // Worked case: level "1" with stacks of 8 and 7 gives 15, which is at least 10, so 5
            // remain and the level becomes "2".
            EssenceNum -= EssenceNeed;
            for (int i = 0; i < 12; i++)
            {
                // Every essence stack is emptied, not just the amount needed; the leftover is
                // written back below.
                if (AllSlots.AllSlotsItems[i].Description1 == "Magic Essence")
                {
                    AllSlots.AllSlotsItems[i].Type = "Empty";
                    AllSlots.AllSlotsItems[i].Quantity = 0;
                }
            }
            AllSlots.CleanupEmptySlots();
            if (AllSlots.AllSlotsItems[221].Description2 == "1")
            {
                AllSlots.AllSlotsItems[221].Description2 = "2";
            }
            else if (AllSlots.AllSlotsItems[221].Description2 == "2")
            {
                AllSlots.AllSlotsItems[221].Description2 = "3";
            }
            // The leftover goes into the first empty slot among 0 to 11, which the cleanup above
            // is relied on to provide. A leftover of 0 creates no stack.
            for (int i = 0; i < 12; i++)
            {
                if (EssenceNum > 0 && AllSlots.AllSlotsItems[i].Type == "Empty")
                {
                    AllSlots.AllSlotsItems[i].Type = "Resource";
                    AllSlots.AllSlotsItems[i].Description1 = "Magic Essence";
                    AllSlots.AllSlotsItems[i].Quantity = EssenceNum;
                    break;
                }
            }
            AllSlots.StaticFieldsCleanup();
            AllSlots.Refresh();
            EnchantV.FormVidget();
        }
               
    }
   
}
