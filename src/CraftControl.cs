/*
 * Checks and performs crafting against a fixed 12-slot inventory held by the AllSlotsData
 * component on the same GameObject. A caller first asks CheckIfThereIsEnoughRes whether a named
 * recipe can be made, then calls CraftItem. CraftItem removes every stack of each ingredient,
 * writes back whatever exceeds the recipe's need as one stack, and places the crafted item in the
 * first slot whose Type is "Empty". Each of the two methods holds its own name-to-ingredients
 * table, so a recipe change has to be made in both. CraftItem finishes by refreshing the workbench
 * and anvil widgets and then the inventory.
 */
using UnityEngine;
using UnityEngine.UI;

public class CraftControl : MonoBehaviour
{
    /// <summary>
    /// Inventory component looked up once in Start. Every method here indexes its AllSlotsItems
    /// entries 0 to 11, so that array needs at least 12 elements.
    /// </summary>
    AllSlotsData AllSlots;
    void Start()
    {
        // Cached here rather than on each call, so CheckRes, CheckIfThereIsEnoughRes and CraftItem
        // rely on Start having run first; before that AllSlots is null.
        AllSlots = GetComponent<AllSlotsData>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Returns the total Quantity across all 12 slots whose Description1 equals Name, adding up
    /// split stacks: Stone stacks of 4 and 3 give 7. A name held in no slot gives 0.
    /// </summary>
    public int CheckRes(string Name)
    {
        int QuantityRes = 0;
        for(int i=0;i<12;i++)
        {
            if(AllSlots.AllSlotsItems[i].Description1==Name)
            {
                QuantityRes += AllSlots.AllSlotsItems[i].Quantity;
            }
        }
        return QuantityRes;
    }

    /// <summary>
    /// Returns true only when every ingredient total meets its need and the free-space test below
    /// also passes. It only reads the slots and changes nothing.
    /// </summary>
    public bool CheckIfThereIsEnoughRes(string Name)
    {
        bool AllResources = false, FreeSpace=false;
        int QuantityRes1 = 0,QuantityRes2=0, QuantityRes3 = 0;
        string Resource1="", Resource2 = "", Resource3 = "";
        // A need of -1 marks an ingredient as not required, because any total of zero or more
        // satisfies it. This is how the unused third ingredient, named "Null", always passes.
        int ResNeed1 = 0, ResNeed2 = 0, ResNeed3 = 0;
        // Recipe table written as independent ifs keyed on the exact item name. A name that
        // matches none of them leaves the resource names empty and every need at 0, which any
        // non-negative total meets.
        if (Name == "Stone Hatchet")
        {
            Resource1 = "Wood"; Resource2 = "Stone"; Resource3 = "Null"; ResNeed1 = 5; ResNeed2 = 5; ResNeed3 = -1;
        }
        if (Name == "Stone Picaxe")
        {
            Resource1 = "Wood"; Resource2 = "Stone"; Resource3 = "Null"; ResNeed1 = 5; ResNeed2 = 5; ResNeed3 = -1;
        }
        if (Name == "Stone Knife")
        {
            Resource1 = "Wood"; Resource2 = "Stone"; Resource3 = "Null"; ResNeed1 = 3; ResNeed2 = 3; ResNeed3 = -1;
        }
        if (Name == "Iron Hatchet")
        {
            Resource1 = "Wood"; Resource2 = "Iron"; Resource3 = "Null"; ResNeed1 = 5; ResNeed2 = 5; ResNeed3 = -1;
        }
        if(Name=="Iron Picaxe")
        {
            Resource1 = "Wood"; Resource2 = "Iron"; Resource3 = "Null"; ResNeed1 = 5; ResNeed2 = 5; ResNeed3 = -1;
        }
        if(Name=="Iron Sicle")
        {
            Resource1 = "Wood"; Resource2 = "Iron"; Resource3 = "Null"; ResNeed1 = 5; ResNeed2 = 5; ResNeed3 = -1;
        }
        // Club lists Stone, but with a need of -1, so Stone is not required by this check;
        // CraftItem's table gives Club "Null" as its second resource instead.
        if(Name=="Club")
        {
            Resource1 = "Wood"; Resource2 = "Stone"; Resource3 = "Null"; ResNeed1 = 5; ResNeed2 = -1; ResNeed3 = -1;
        }
        if(Name=="Sharp Club")
        {
            Resource1 = "Wood"; Resource2 = "Stone"; Resource3 = "Null"; ResNeed1 = 15; ResNeed2 = 15; ResNeed3 = -1;
        }
        if(Name=="Battle Axe")
        {
            Resource1 = "Wood"; Resource2 = "Iron"; Resource3 = "Null"; ResNeed1 = 15; ResNeed2 = 15; ResNeed3 = -1;
        }
        if(Name=="Sword")
        {
            Resource1 = "Wood"; Resource2 = "Iron"; Resource3 = "Null"; ResNeed1 = 15; ResNeed2 = 25; ResNeed3 = -1;
        }
        if(Name=="Iron Mace")
        {
            Resource1 = "Wood"; Resource2 = "Iron"; Resource3 = "Null"; ResNeed1 = 15; ResNeed2 = 50;ResNeed3=-1;
        }
        if(Name=="Sabre")
        {
            Resource1 = "Wood"; Resource2 = "Iron"; Resource3 = "Null"; ResNeed1 = 15; ResNeed2 = 50;ResNeed3=-1;
        }
        if(Name=="Katana")
        {
            Resource1 = "Wood"; Resource2 = "Iron"; Resource3 = "Null"; ResNeed1 = 15; ResNeed2 = 50;ResNeed3=-1;
        }
        //Проверка на нахождение нужных ресурсов++
        for (int i=0;i<12;i++)
        {
            // Each slot is compared with all three names separately, so stacks of the same
            // resource in different slots are summed. For a Sword, Wood stacks of 10 and 8 give
            // QuantityRes1 = 18.
            if(AllSlots.AllSlotsItems[i].Description1==Resource1)
            {
                QuantityRes1 += AllSlots.AllSlotsItems[i].Quantity;
            }
            if (AllSlots.AllSlotsItems[i].Description1 == Resource2)
            {
                QuantityRes2 += AllSlots.AllSlotsItems[i].Quantity;
            }
            if (AllSlots.AllSlotsItems[i].Description1 == Resource3)
            {
                QuantityRes3 += AllSlots.AllSlotsItems[i].Quantity;
            }

        }
        // Sword example: Wood 18 against a need of 15 and Iron 25 against 25 passes. With Iron 24,
        // AllResources stays false.
        if (QuantityRes1>=ResNeed1 && QuantityRes2>=ResNeed2 && QuantityRes3>=ResNeed3)
        {
            AllResources = true;
        }
        //Проверка на наличие свободных мест
        for (int i = 0; i < 12; i++)
        {
            // Space exists if any slot is Empty, or if some ingredient total equals its need
            // exactly. In that case CraftItem marks those stacks Empty and writes no leftover for
            // them, so their slots can take the crafted item. The count tests do not depend on i,
            // so a single exact count sets FreeSpace on the first pass.
            if(AllSlots.AllSlotsItems[i].Type=="Empty" || QuantityRes1==ResNeed1 || QuantityRes2==ResNeed2 || QuantityRes3==ResNeed3)
            {
                FreeSpace = true;
            }
        }
        // Both flags are already computed, so the non-short-circuit & gives the same result as &&
        // would.
        return AllResources&FreeSpace;
    }

    /// <summary>
    /// Consumes the ingredients of recipe Name and adds the crafted item. It does not re-check
    /// quantities or space, so callers run CheckIfThereIsEnoughRes first. If totals fall short, the
    /// subtraction leaves non-positive remainders and no leftover is written back.
    /// </summary>
    public void CraftItem(string Name)
    {
        string Resource1="", Resource2 = "", Resource3 = "";
        // Unused ingredients have a need of 0 here, not -1 as in the check. So the remainder of an
        // absent "Null" resource is 0, and the QuantityRes3 > 0 branch is skipped.
        int ResNeed1 = 0, ResNeed2 = 0, ResNeed3 = 0;
        int QuantityRes1 = 0, QuantityRes2 = 0, QuantityRes3 = 0;
        if (Name == "Stone Hatchet")
        {
            Resource1 = "Wood"; Resource2 = "Stone"; Resource3 = "Null"; ResNeed1 = 5; ResNeed2 = 5; ResNeed3 = 0;
        }
        if (Name == "Stone Picaxe")
        {
            Resource1 = "Wood"; Resource2 = "Stone"; Resource3 = "Null"; ResNeed1 = 5; ResNeed2 = 5; ResNeed3 = 0;
        }
        if (Name == "Stone Knife")
        {
            Resource1 = "Wood"; Resource2 = "Stone"; Resource3 = "Null"; ResNeed1 = 3; ResNeed2 = 3; ResNeed3 = 0;
        }
        if (Name == "Iron Hatchet")
        {
            Resource1 = "Wood"; Resource2 = "Iron"; Resource3 = "Null"; ResNeed1 = 5; ResNeed2 = 5; ResNeed3 = 0;
        }
        if(Name=="Iron Picaxe")
        {
            Resource1 = "Wood"; Resource2 = "Iron"; Resource3 = "Null"; ResNeed1 = 5; ResNeed2 = 5; ResNeed3 = 0;
        }
        if(Name=="Iron Sicle")
        {
            Resource1 = "Wood"; Resource2 = "Iron"; Resource3 = "Null"; ResNeed1 = 5; ResNeed2 = 5; ResNeed3 = 0;
        }
        if(Name=="Club")
        {
            // Club consumes Wood only. Resource2 is "Null" here, so Stone stacks are left
            // untouched.
            Resource1 = "Wood"; Resource2 = "Null"; Resource3 = "Null"; ResNeed1 = 5; ResNeed2 = 0; ResNeed3 = 0;
        }
        if(Name=="Sharp Club")
        {
            Resource1 = "Wood"; Resource2 = "Stone"; Resource3 = "Null"; ResNeed1 = 15; ResNeed2 = 15; ResNeed3 = 0;
        }
        if(Name=="Battle Axe")
        {
            Resource1 = "Wood"; Resource2 = "Iron"; Resource3 = "Null"; ResNeed1 = 15; ResNeed2 = 15; ResNeed3 = 0;
        }
        if(Name=="Sword")
        {
            Resource1 = "Wood"; Resource2 = "Iron"; Resource3 = "Null"; ResNeed1 = 15; ResNeed2 = 25; ResNeed3 = 0;
        }
        if(Name=="Iron Mace")
        {
            Resource1 = "Wood"; Resource2 = "Iron"; Resource3 = "Null"; ResNeed1 = 15; ResNeed2 = 50;ResNeed3=0;
        }
        if(Name=="Sabre")
        {
            Resource1 = "Wood"; Resource2 = "Iron"; Resource3 = "Null"; ResNeed1 = 15; ResNeed2 = 50;ResNeed3=0;
        }
        if(Name=="Katana")
        {
            Resource1 = "Wood"; Resource2 = "Iron"; Resource3 = "Null"; ResNeed1 = 15; ResNeed2 = 50;ResNeed3=0;
        }
        for (int i = 0; i < 12; i++)
        {
            // Every slot holding an ingredient is marked Empty as a whole, and its Quantity is
            // added to that ingredient's total. The excess is re-added below as a single stack
            // rather than being deducted slot by slot.
            if (AllSlots.AllSlotsItems[i].Description1== Resource1)
            {
                AllSlots.AllSlotsItems[i].Type = "Empty";
                QuantityRes1 += AllSlots.AllSlotsItems[i].Quantity;
            }
            if (AllSlots.AllSlotsItems[i].Description1== Resource2)
            {
                AllSlots.AllSlotsItems[i].Type = "Empty";
                QuantityRes2 += AllSlots.AllSlotsItems[i].Quantity;
            }
            if (AllSlots.AllSlotsItems[i].Description1== Resource3)
            {
                AllSlots.AllSlotsItems[i].Type = "Empty";
                QuantityRes3 += AllSlots.AllSlotsItems[i].Quantity;
            }

        }
        // Called after all ingredient slots are marked and before any search for an Empty slot, so
        // the writes below see the inventory as it stands after this step.
        AllSlots.CleanupEmptySlots();
        // Turns totals into remainders. Wood stacks of 4 and 3 give 7 and a Stone Hatchet needs 5,
        // so QuantityRes1 becomes 2.
        QuantityRes1 -= ResNeed1; QuantityRes2 -= ResNeed2; QuantityRes3 -= ResNeed3;
        // A positive remainder goes into the first slot whose Type is "Empty" as a "Resource"
        // stack; continuing the example, that is one Wood stack of 2. A remainder of 0 or less
        // writes nothing.
        if(QuantityRes1>0)
        {
            for(int i=0;i<12;i++)
            {
                if(AllSlots.AllSlotsItems[i].Type=="Empty")
                {
                    AllSlots.AllSlotsItems[i].Type = "Resource";
                    AllSlots.AllSlotsItems[i].Description1 = Resource1;
                    AllSlots.AllSlotsItems[i].Quantity = QuantityRes1;
                    break;
                }
            }
        }
        if(QuantityRes2>0)
        {
            for(int i=0;i<12;i++)
            {
                if(AllSlots.AllSlotsItems[i].Type=="Empty")
                {
                    AllSlots.AllSlotsItems[i].Type = "Resource";
                    AllSlots.AllSlotsItems[i].Description1 = Resource2;
                    AllSlots.AllSlotsItems[i].Quantity = QuantityRes2;
                    break;
                }
            }
        }
        if(QuantityRes3>0)
        {
            for(int i=0;i<12;i++)
            {
                if (AllSlots.AllSlotsItems[i].Type == "Empty")
                {
                    AllSlots.AllSlotsItems[i].Type = "Resource";
                    AllSlots.AllSlotsItems[i].Description1 = Resource3;
                    AllSlots.AllSlotsItems[i].Quantity = QuantityRes3;
                    break;
                }
            }
        }
        //Создание предмета
        if(Name=="Stone Hatchet" || Name=="Stone Picaxe" || Name == "Stone Knife" || Name == "Iron Hatchet" || Name == "Iron Picaxe" || Name == "Iron Sicle")
        {
            // Tools get Type "Tool", Quantity 1 and DurabilityCurrent 10 in the first Empty slot,
            // which comes after any leftover stacks written above. Only these fields are set here.
            // If no slot is Empty, the loop ends without placing the item.
            for(int i=0;i<12;i++)
            {
                if(AllSlots.AllSlotsItems[i].Type=="Empty")
                {
                    AllSlots.AllSlotsItems[i].Type = "Tool";
                    AllSlots.AllSlotsItems[i].Description1 = Name;
                    AllSlots.AllSlotsItems[i].Quantity = 1;
                    AllSlots.AllSlotsItems[i].DurabilityCurrent = 10; 
                    break;
                }
            }
        }
        // Each weapon branch fills the first Empty slot with a fixed set of durability, chance and
        // min/max values. It also sets an ItemSprite taken by a fixed index from
        // SpritesAndTitles.ItemSprites on this GameObject, so that array must be long enough for
        // the index used.
        if(Name=="Club")
        {
            for (int i = 0; i < 12; i++)
            {
                if (AllSlots.AllSlotsItems[i].Type == "Empty")
                {
                    AllSlots.AllSlotsItems[i].Description1 = Name;
                    AllSlots.AllSlotsItems[i].Quantity = 1;
                    AllSlots.AllSlotsItems[i].Type = "Weapon";
                    // Every weapon branch starts DurabilityCurrent equal to DurabilityMax: 100 for
                    // Club, rising to 600 for Iron Mace, Sabre and Katana.
                    AllSlots.AllSlotsItems[i].DurabilityCurrent = 100; AllSlots.AllSlotsItems[i].DurabilityMax = 100;
                    AllSlots.AllSlotsItems[i].GoodChance = 70; AllSlots.AllSlotsItems[i].PerfectChance = 90;
                    AllSlots.AllSlotsItems[i].SimpleMin = 2; AllSlots.AllSlotsItems[i].SimpleMax = 2;
                    AllSlots.AllSlotsItems[i].GoodMin = 3; AllSlots.AllSlotsItems[i].GoodMax = 4;
                    AllSlots.AllSlotsItems[i].PerfectMin = 5; AllSlots.AllSlotsItems[i].PerfectMax = 7;
                    AllSlots.AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[44];
                    break;
                }
            }
        }
        if(Name=="Sharp Club")
        {
            for (int i = 0; i < 12; i++)
            {
                if (AllSlots.AllSlotsItems[i].Type == "Empty")
                {
                    AllSlots.AllSlotsItems[i].Description1 = Name;
                    AllSlots.AllSlotsItems[i].Quantity = 1;
                    AllSlots.AllSlotsItems[i].Type = "Weapon";
                    AllSlots.AllSlotsItems[i].DurabilityCurrent = 360; AllSlots.AllSlotsItems[i].DurabilityMax = 360;
                    AllSlots.AllSlotsItems[i].GoodChance = 70; AllSlots.AllSlotsItems[i].PerfectChance = 90;
                    AllSlots.AllSlotsItems[i].SimpleMin = 2; AllSlots.AllSlotsItems[i].SimpleMax = 3;
                    AllSlots.AllSlotsItems[i].GoodMin = 3; AllSlots.AllSlotsItems[i].GoodMax = 5;
                    AllSlots.AllSlotsItems[i].PerfectMin = 5; AllSlots.AllSlotsItems[i].PerfectMax = 8;
                    AllSlots.AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[43];
                    break;
                }
            }
        }
        if(Name=="Battle Axe")
        {
            for (int i = 0; i < 12; i++)
            {
                if (AllSlots.AllSlotsItems[i].Type == "Empty")
                {
                    AllSlots.AllSlotsItems[i].Description1 = Name;
                    AllSlots.AllSlotsItems[i].Quantity = 1;
                    AllSlots.AllSlotsItems[i].Type = "Weapon";
                    AllSlots.AllSlotsItems[i].DurabilityCurrent = 500; AllSlots.AllSlotsItems[i].DurabilityMax = 500;
                    AllSlots.AllSlotsItems[i].GoodChance = 50; AllSlots.AllSlotsItems[i].PerfectChance = 95;
                    AllSlots.AllSlotsItems[i].SimpleMin = 3; AllSlots.AllSlotsItems[i].SimpleMax = 5;
                    AllSlots.AllSlotsItems[i].GoodMin = 4; AllSlots.AllSlotsItems[i].GoodMax = 5;
                    AllSlots.AllSlotsItems[i].PerfectMin = 10; AllSlots.AllSlotsItems[i].PerfectMax = 15;
                    AllSlots.AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[46];
                    break;
                }
            }
        }
        if(Name=="Sword")
        {
            for (int i = 0; i < 12; i++)
            {
                if (AllSlots.AllSlotsItems[i].Type == "Empty")
                {
                    AllSlots.AllSlotsItems[i].Description1 = Name;
                    AllSlots.AllSlotsItems[i].Quantity = 1;
                    AllSlots.AllSlotsItems[i].Type = "Weapon";
                    AllSlots.AllSlotsItems[i].DurabilityCurrent = 500; AllSlots.AllSlotsItems[i].DurabilityMax = 500;
                    AllSlots.AllSlotsItems[i].GoodChance = 70; AllSlots.AllSlotsItems[i].PerfectChance = 90;
                    AllSlots.AllSlotsItems[i].SimpleMin = 5; AllSlots.AllSlotsItems[i].SimpleMax = 5;
                    AllSlots.AllSlotsItems[i].GoodMin = 7; AllSlots.AllSlotsItems[i].GoodMax = 7;
                    AllSlots.AllSlotsItems[i].PerfectMin = 11; AllSlots.AllSlotsItems[i].PerfectMax = 11;
                    AllSlots.AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[51];
                    break;
                }
            }
        }
        if(Name=="Iron Mace")
        {
            for (int i = 0; i < 12; i++)
            {
                if (AllSlots.AllSlotsItems[i].Type == "Empty")
                {
                    AllSlots.AllSlotsItems[i].Description1 = Name;
                    AllSlots.AllSlotsItems[i].Quantity = 1;
                    AllSlots.AllSlotsItems[i].Type = "Weapon";
                    AllSlots.AllSlotsItems[i].GoodChance = 25; AllSlots.AllSlotsItems[i].PerfectChance = 95;
                    AllSlots.AllSlotsItems[i].DurabilityCurrent = 600; AllSlots.AllSlotsItems[i].DurabilityMax = 600;
                    AllSlots.AllSlotsItems[i].SimpleMin = 1; AllSlots.AllSlotsItems[i].SimpleMax = 10;
                    AllSlots.AllSlotsItems[i].GoodMin = 10; AllSlots.AllSlotsItems[i].GoodMax = 20;
                    AllSlots.AllSlotsItems[i].PerfectMin = 20; AllSlots.AllSlotsItems[i].PerfectMax = 30;
                    AllSlots.AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[41];
                    break;
                }
            }
        }
        if(Name=="Sabre")
        {
            for (int i = 0; i < 12; i++)
            {
                if (AllSlots.AllSlotsItems[i].Type == "Empty")
                {
                   AllSlots.AllSlotsItems[i].Description1 = Name;
                    AllSlots.AllSlotsItems[i].Quantity = 1;
                    AllSlots.AllSlotsItems[i].Type = "Weapon";
                    AllSlots.AllSlotsItems[i].DurabilityCurrent = 600; AllSlots.AllSlotsItems[i].DurabilityMax = 600;
                    AllSlots.AllSlotsItems[i].GoodChance = 70; AllSlots.AllSlotsItems[i].PerfectChance = 90;
                    AllSlots.AllSlotsItems[i].SimpleMin = 11; AllSlots.AllSlotsItems[i].SimpleMax = 11;
                    AllSlots.AllSlotsItems[i].GoodMin = 13; AllSlots.AllSlotsItems[i].GoodMax = 13;
                    AllSlots.AllSlotsItems[i].PerfectMin = 18; AllSlots.AllSlotsItems[i].PerfectMax = 18;
                    AllSlots.AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[50];
                    break;
                }
            }
        }
        if(Name=="Katana")
        {
            for (int i = 0; i < 12; i++)
            {
                if (AllSlots.AllSlotsItems[i].Type == "Empty")
                {
                    AllSlots.AllSlotsItems[i].Description1 = Name;
                    AllSlots.AllSlotsItems[i].Quantity = 1;
                    AllSlots.AllSlotsItems[i].Type = "Weapon";
                    AllSlots.AllSlotsItems[i].DurabilityCurrent = 600; AllSlots.AllSlotsItems[i].DurabilityMax = 600;
                    AllSlots.AllSlotsItems[i].GoodChance = 10; AllSlots.AllSlotsItems[i].PerfectChance = 20;
                    AllSlots.AllSlotsItems[i].SimpleMin = 1; AllSlots.AllSlotsItems[i].SimpleMax = 5;
                    AllSlots.AllSlotsItems[i].GoodMin = 1; AllSlots.AllSlotsItems[i].GoodMax = 5;
                    AllSlots.AllSlotsItems[i].PerfectMin = 10; AllSlots.AllSlotsItems[i].PerfectMax = 14;
                    AllSlots.AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[49];
                    break;
                }
            }
        }
        // GetComponent called on the AllSlotsData component searches that component's GameObject,
        // so InteractionControl must sit there too. Its WorkbenchV and AnvilV objects both need a
        // WorkbenchVidget to refresh.
        GetComponent<AllSlotsData>().GetComponent<InteractionControl>().WorkbenchV.GetComponent<WorkbenchVidget>().Refresh();
        GetComponent<AllSlotsData>().GetComponent<InteractionControl>().AnvilV.GetComponent<WorkbenchVidget>().Refresh();
        // Called last, after every slot write, so the inventory refresh works on the finished
        // state.
        AllSlots.StaticFieldsCleanup();
        AllSlots.Refresh();
    }
}
