/*
 * Answers inventory questions for the build menu and pays building costs. Every method scans only
 * the first 12 entries of AllSlots.AllSlotsItems and matches items by Description1. CheckRes
 * totals one resource, and CheckIfThereIsEnoughRes compares totals against a hard-coded recipe for
 * each building name. OkayBuild removes the recipe's resources, flags the building as built in
 * BuildingsData, writes the leftovers back as single stacks, and then asks AllSlots to clean up
 * and refresh.
 */
using UnityEngine.UI;
using UnityEngine;
using TMPro;
public class BuildControl : MonoBehaviour
{
    public AllSlotsData AllSlots;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Sums Quantity over every matching slot, so split stacks add up: Wood 3 in one slot and Wood
    /// 4 in another return 7. A name held nowhere in slots 0–11 returns 0.
    /// </summary>
    public int CheckRes(string Name)
    {
        int Quant = 0;
        for (int i=0;i<12;i++)
        {
            if(AllSlots.AllSlotsItems[i].Description1==Name)
            {
                Quant += AllSlots.AllSlotsItems[i].Quantity;
            }
        }
        return Quant;
    }

    /// <summary>
    /// Each recipe names up to three resources (Comp11–13) with required amounts (Comp21–23);
    /// "Null" marks an unused component, and its amount is -1.
    /// </summary>
    public bool CheckIfThereIsEnoughRes(string Name)
    {
        bool result = false;
        string Comp11 = "";
        string Comp12 = "";
        string Comp13 = "";
        int Comp21 = 0;
        int Comp22 = 0;
        int Comp23 = 0;
        int CurrentQuant1 = 0;
        int CurrentQuant2 = 0;
        int CurrentQuant3 = 0;
        if (Name == "Campfire")
        { Comp11 = "Wood";Comp12 = "Stone";Comp13 = "Null";Comp21 = 5;Comp22 = 5;Comp23 = -1; }
        if (Name == "Workbench")
        { Comp11 = "Wood"; Comp12 = "Null"; Comp13 = "Null"; Comp21 = 5; Comp22 = -1; Comp23 = -1; }
        if (Name == "Anvil")
        { Comp11 = "Wood"; Comp12 = "Iron"; Comp13 = "Null"; Comp21 = 10; Comp22 = 2; Comp23 = -1; }
        if (Name == "Furnance")
        { Comp11 = "Wood"; Comp12 = "Stone"; Comp13 = "Null"; Comp21 = 10; Comp22 = 10; Comp23 = -1; }
        if (Name == "Storage")
        { Comp11 = "Wood"; Comp12 = "Null"; Comp13 = "Null"; Comp21 = 15; Comp22 = -1; Comp23 = -1; }
        if (Name == "Spinning Wheel")
        { Comp11 = "Wood"; Comp12 = "Iron"; Comp13 = "Null"; Comp21 = 5; Comp22 = 2; Comp23 = -1; }
        if (Name == "Sharpen")
        { Comp11 = "Wood"; Comp12 = "Stone"; Comp13 = "Null"; Comp21 = 20; Comp22 = 100; Comp23 = -1; }
        if (Name == "Library")
        { Comp11 = "Wood"; Comp12 = "Stone"; Comp13 = "Iron"; Comp21 = 60; Comp22 = 10; Comp23 = 20; }

        if (Name == "Postbox")
        { Comp11 = "Wood"; Comp12 = "Stone"; Comp13 = "Null"; Comp21 = 5; Comp22 = 5; Comp23 = -1; }
               
        // One pass totals all three components at once, the same way CheckRes does for a single
        // name.
        for (int i=0;i<12;i++)
        {
            if(AllSlots.AllSlotsItems[i].Description1 == Comp11)
            {
                CurrentQuant1 += AllSlots.AllSlotsItems[i].Quantity;
            }
            if (AllSlots.AllSlotsItems[i].Description1 == Comp12)
            {
                CurrentQuant2 += AllSlots.AllSlotsItems[i].Quantity;
            }
            if (AllSlots.AllSlotsItems[i].Description1 == Comp13)
            {
                CurrentQuant3 += AllSlots.AllSlotsItems[i].Quantity;
            }
        }
        // All three totals must reach their amounts; the -1 on an unused component lets that
        // comparison pass with a total of 0. For example, Anvil with 12 Wood and 1 Iron fails on
        // Iron, because 1 < 2.
        if(CurrentQuant1>=Comp21 && CurrentQuant2>=Comp22 && CurrentQuant3 >= Comp23)
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Uses the same recipes as CheckIfThereIsEnoughRes, except that unused components get amount
    /// 0. Their leftover therefore stays 0, and no slot is written for them.
    /// </summary>
    public void OkayBuild(string Name)
    {
        string Comp11 = "";
        string Comp12 = "";
        string Comp13 = "";
        int Comp21 = 0;
        int Comp22 = 0;
        int Comp23 = 0;
        int CurrentQuant1 = 0;
        int CurrentQuant2 = 0;
        int CurrentQuant3 = 0;
        if (Name == "Campfire")
        { Comp11 = "Wood"; Comp12 = "Stone"; Comp13 = "Null"; Comp21 = 5; Comp22 = 5; Comp23 = 0;
            // BuildingsBuilt index for each building: Workbench 0, Furnance 1, Anvil 2, Campfire
            // 3, Storage 4, Spinning Wheel 5, Sharpen 6, Library 7, Postbox 8. The flag is set
            // only in memory here; BuildingsData.Save is what writes it to PlayerPrefs.
            AllSlots.GetComponent<BuildingsData>().BuildingsBuilt[3] = 1;
        }
        if (Name == "Workbench")
        { Comp11 = "Wood"; Comp12 = "Null"; Comp13 = "Null"; Comp21 = 5; Comp22 = 0; Comp23 = 0;
            AllSlots.GetComponent<BuildingsData>().BuildingsBuilt[0] = 1;
        }
        if (Name == "Anvil")
        { Comp11 = "Wood"; Comp12 = "Iron"; Comp13 = "Null"; Comp21 = 10; Comp22 = 2; Comp23 = 0;
            AllSlots.GetComponent<BuildingsData>().BuildingsBuilt[2] = 1;
        }
        if (Name == "Furnance")
        { Comp11 = "Wood"; Comp12 = "Stone"; Comp13 = "Null"; Comp21 = 10; Comp22 = 10; Comp23 = 0;
            AllSlots.GetComponent<BuildingsData>().BuildingsBuilt[1] = 1;
        }
        if (Name == "Storage")
        { Comp11 = "Wood"; Comp12 = "Null"; Comp13 = "Null"; Comp21 = 15; Comp22 = 0; Comp23 = 0;
            AllSlots.GetComponent<BuildingsData>().BuildingsBuilt[4] = 1;
        }
        if (Name == "Spinning Wheel")
        { Comp11 = "Wood"; Comp12 = "Iron"; Comp13 = "Null"; Comp21 = 5; Comp22 = 2; Comp23 = 0;
            AllSlots.GetComponent<BuildingsData>().BuildingsBuilt[5] = 1;
        }
        if (Name == "Sharpen")
        { Comp11 = "Wood"; Comp12 = "Stone"; Comp13 = "Null"; Comp21 = 20; Comp22 = 100;Comp23 = 0;
            AllSlots.GetComponent<BuildingsData>().BuildingsBuilt[6] = 1;
        }
        if (Name == "Library")
        { Comp11 = "Wood"; Comp12 = "Stone"; Comp13 = "Iron"; Comp21 = 60; Comp22 = 10; Comp23 = 20;
            AllSlots.GetComponent<BuildingsData>().BuildingsBuilt[7] = 1;
        }
        if (Name == "Postbox")
        { Comp11 = "Wood"; Comp12 = "Stone"; Comp13 = "Null"; Comp21 = 5; Comp22 = 5; Comp23 = 0;
            AllSlots.GetComponent<BuildingsData>().BuildingsBuilt[8] = 1;
        }
        // Every stack of a component is marked "Empty" and its amount pooled, so several partial
        // stacks collapse into one total before the cost is paid.
        for (int i = 0; i < 12; i++)
        {
            if (AllSlots.AllSlotsItems[i].Description1 == Comp11)
            {
                AllSlots.AllSlotsItems[i].Type = "Empty";
                CurrentQuant1 += AllSlots.AllSlotsItems[i].Quantity;
            }
            if (AllSlots.AllSlotsItems[i].Description1 == Comp12)
            {
                AllSlots.AllSlotsItems[i].Type = "Empty";
                CurrentQuant2 += AllSlots.AllSlotsItems[i].Quantity;
            }
            if (AllSlots.AllSlotsItems[i].Description1 == Comp13)
            {
                AllSlots.AllSlotsItems[i].Type = "Empty";
                CurrentQuant3 += AllSlots.AllSlotsItems[i].Quantity;
            }
        }
        // Runs between marking stacks Empty and writing the leftovers back into the first Empty
        // slots.
        AllSlots.CleanupEmptySlots();
        
        // Leftover is the pooled total minus the cost: Wood 3 + 4 with a cost of 5 leaves 2, which
        // is written back as one Resource stack of 2 Wood.
        CurrentQuant1 -= Comp21;
        CurrentQuant2 -= Comp22;
        CurrentQuant3 -= Comp23;
        // The cost is not checked in this method: a leftover of zero or less writes nothing, so
        // the resource simply vanishes from slots 0–11. Each positive leftover takes the first
        // Empty slot found and is dropped if none exists.
        if(CurrentQuant1 >0)
        {
            for(int i=0;i<12;i++)
            {
                if(AllSlots.AllSlotsItems[i].Type =="Empty")
                {
                    AllSlots.AllSlotsItems[i].Type = "Resource";
                    AllSlots.AllSlotsItems[i].Description1 = Comp11;
                    AllSlots.AllSlotsItems[i].Quantity = CurrentQuant1;
                    break;
                }
            }
            
        }

        if (CurrentQuant2 > 0)
        {
            for (int i = 0; i < 12; i++)
            {
                if (AllSlots.AllSlotsItems[i].Type == "Empty")
                {
                    AllSlots.AllSlotsItems[i].Type = "Resource";
                    AllSlots.AllSlotsItems[i].Description1 = Comp12;
                    AllSlots.AllSlotsItems[i].Quantity = CurrentQuant2;
                    break;
                }
            }
            
        }
        if (CurrentQuant3 > 0)
        {
            for (int i = 0; i < 12; i++)
            {
                if (AllSlots.AllSlotsItems[i].Type == "Empty")
                {
                    AllSlots.AllSlotsItems[i].Type = "Resource";
                    AllSlots.AllSlotsItems[i].Description1 = Comp13;
                    AllSlots.AllSlotsItems[i].Quantity = CurrentQuant3;
                    break;
                }
            }
            
        }
        AllSlots.StaticFieldsCleanup();
        AllSlots.Refresh();
    }
}
