/*
 * Runs one fireplace whose four slots live in InvData's FireplaceItems and FireplaceItemsNums at
 * row FireplaceIndex. Slot 0 holds fuel, slots 1 to 3 hold items, and an item id of 0 marks an
 * empty slot. FormList lights the fire by taking one fuel unit, then clears ids whose count
 * reached 0 and redraws the slots. Update burns that unit and, while lit, turns each cookable slot
 * item into its product on a per-slot timer. FormList runs after every change, including a
 * burnt-out unit, and that call is what lights the next unit.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FireplaceWrapper : MonoBehaviour
{
    /// <summary>
    /// Row of InvData's fireplace arrays that this instance reads and writes; every slot access
    /// uses it as the first index.
    /// </summary>
    public int FireplaceIndex;

    public TextMeshProUGUI FuelNums;
    public TextMeshProUGUI Slot1Nums;
    public TextMeshProUGUI Slot2Nums;
    public TextMeshProUGUI Slot3Nums;
    public Image FuelPic;
    public Image Slot1Pic;
    public Image Slot2Pic;
    public Image Slot3Pic;
    public Image Fire;
    /// <summary>
    /// Index 0 is shown while fuel burns, and indices 1 to 3 while the matching slot holds a
    /// cookable item.
    /// </summary>
    public Image[] Cogs = new Image[4];
    public int[] FuelArray;
    /// <summary>
    /// CookingArray and ResultArray are parallel: CookingArray[b] cooks into ResultArray[b], so
    /// ResultArray must be at least as long as CookingArray.
    /// </summary>
    public int[] CookingArray;
    public int[] ResultArray;
    /// <summary>
    /// Per-slot seconds until the next product. Only indices 1 to 3 are used, and each resets to 10
    /// after it fires, so its starting value sets only the first wait.
    /// </summary>
    public float[] Timers = new float[4];
    public InventoryData  InvData;
    public SmeltingSlot FuelSlot;
    public SmeltingSlot Slot1;
    public SmeltingSlot Slot2;
    public SmeltingSlot Slot3;
    /// <summary>
    /// Seconds left on the fuel unit now burning. It resets to TimerFuelOriginal when it runs out,
    /// so each later unit lasts that long.
    /// </summary>
    public float TimerFuel;
    public float TimerFuelOriginal;
    public bool CookingIsOn;
    private SpritesAndTitles SprAndTitles;
    public AudioSource FireSound;
    // Start is called before the first frame update

    void Start()
    {
        SprAndTitles = InvData.GetComponent<SpritesAndTitles>();
        Fire.material.SetFloat("_Overall", 0);
    }
    // Update is called once per frame
    void Update()
    {
        if (CookingIsOn)
        {
            TimerFuel -= Time.deltaTime;

            // Once the last fuel unit is taken the count is 0, so the shader shows how far that
            // final unit has burnt. Example: TimerFuelOriginal 20 and TimerFuel 5 give _Prograess
            // 1 - 5/20 = 0.75.
            if (InvData.FireplaceItemsNums[FireplaceIndex, 0] == 0)
            {
                Fire.material.SetFloat("_Overall", 1);
                Fire.material.SetFloat("_Prograess", 1f - TimerFuel / TimerFuelOriginal);
            }
            else
            {
                Fire.material.SetFloat("_Overall", 0);
            }


            // When the unit is spent the fire goes out and FormList tries to light the next one.
            // If the fuel slot holds a fuel item, CookingIsOn is true again in the same frame.
            if (TimerFuel <= 0)
            {
                TimerFuel = TimerFuelOriginal;
                CookingIsOn = false;
                FireSound.Stop();
                FormList();
            }
            for (int i = 1; i < 4; i++)
            {
                if (CheckIfSmeltingList(i))
                {
                    Cogs[i].enabled = true;
                   Timers[i] -= Time.deltaTime;
                    if (Timers[i] <= 0)
                    {
                        Timers[i] = 10;
                        // The product is placed first, then the source count is decreased; a stack
                        // reaching 0 clears its item id, unless the product took its slot.
                        TryToFindEmptySlot(i);
                        // Worked case with no empty slot: slot 2 holds one unit, so
                        // TryToFindEmptySlot puts the product id there and raises the count to 2.
                        // This decrement then leaves 1, and the product stays.
                        InvData.FireplaceItemsNums[FireplaceIndex, i] -= 1;
                        if (InvData.FireplaceItemsNums[FireplaceIndex, i] <= 0)
                        {
                            InvData.FireplaceItems[FireplaceIndex, i] = 0;
                        }
                        FormList();
                    }
                }
                else
                {
                    Cogs[i].enabled = false;
                }
            }
              

        }
        else
        {
            // With no fuel burning, every cog and the fire overlay are hidden. The slot timers
            // keep their remaining time until cooking resumes.
            Fire.material.SetFloat("_Overall", 0);
            Cogs[0].enabled = false;
            Cogs[1].enabled = false;
            Cogs[2].enabled = false;
            Cogs[3].enabled = false;
        }
    }

    /// <summary>
    /// Returns true when slot i's item id appears anywhere in CookingArray.
    /// </summary>
    private bool CheckIfSmeltingList(int i)
    {
        bool A = false;
        for (int b = 0; b < CookingArray.Length; b++)
        {
            if (InvData.FireplaceItems[FireplaceIndex, i] == CookingArray[b])
            {
                A = true;
                break;
            }
        }
        return A;
    }
    /// <summary>
    /// Looks up the item's position in CookingArray and adds one ResultArray product at the same
    /// position, stacking onto a slot that already holds it or else into the first empty slot 1 to
    /// 3, else into slot i if its last unit is the one cooking. If no slot fits, the product is
    /// lost.
    /// </summary>
    private void TryToFindEmptySlot(int i)
    {
        // Index stays 0 if the item is not found. Update calls this only after CheckIfSmeltingList
        // succeeded for the same slot, so the search finds it.
        int Index = 0;
        bool HasFoundSameItem = false;
        for (int b = 0; b < CookingArray.Length; b++)
        {
            if (InvData.FireplaceItems[FireplaceIndex, i] == CookingArray[b])
            {
                Index = b;
                break;
            }
        }
        // Example: CookingArray {5, 8}, ResultArray {6, 9} and item 8 in slot i give Index 1, so
        // product 9 stacks onto the first slot already holding 9.
        for (int c = 1; c < 4; c++)
        {
            if (InvData.FireplaceItems[FireplaceIndex, c] == ResultArray[Index])
            {
                HasFoundSameItem = true;
                InvData.FireplaceItemsNums[FireplaceIndex, c] += 1;
                break;
            }
        }
        if (HasFoundSameItem == false)
        {

            for (int a = 1; a < 4; a++)
            {
                if (InvData.FireplaceItems[FireplaceIndex, a] == 0)
                {
                    InvData.FireplaceItems[FireplaceIndex, a] = ResultArray[Index];
                    InvData.FireplaceItemsNums[FireplaceIndex, a] += 1;
                    break;
                }
                // With no empty slot, the slot whose last unit is cooking takes the product.
                if (a == 3 && InvData.FireplaceItemsNums[FireplaceIndex, i] == 1)
                {
                    InvData.FireplaceItems[FireplaceIndex, i] = ResultArray[Index];
                    InvData.FireplaceItemsNums[FireplaceIndex, i] += 1;
                }
            }
        }
    }
    public void FormList()
    {
        // Only an unlit fire takes fuel, so calling FormList while a unit burns never consumes
        // another.
        if (CookingIsOn == false)
        {
            Cogs[0].enabled = false;
            for (int i = 0; i < FuelArray.Length; i++)
            {
                if (InvData.FireplaceItems[FireplaceIndex, 0] == FuelArray[i])
                {
                    FireSound.Play();
                    CookingIsOn = true;
                    // TimerFuel is not set here, so the unit burns for the time that remains,
                    // which is TimerFuelOriginal once a previous unit has finished.
                    InvData.FireplaceItemsNums[FireplaceIndex, 0] -= 1;
                    Cogs[0].enabled = true;
                    break;
                }
            }
        }

        // This pass follows the fuel decrement, so taking the last unit also empties the fuel
        // slot's id. Example: count 1 becomes 0, and then the id becomes 0.
        for (int x = 0; x < 4; x++)
        {
            if (InvData.FireplaceItemsNums[FireplaceIndex, x] == 0)
            {
                InvData.FireplaceItems[FireplaceIndex, x] = 0;
            }
        }
        // Item ids index ItemSprites directly, so an empty slot shows ItemSprites[0] and every id
        // must fall within that array.
        FuelPic.sprite = SprAndTitles.ItemSprites[InvData.FireplaceItems[FireplaceIndex, 0]];
        Slot1Pic.sprite = SprAndTitles.ItemSprites[InvData.FireplaceItems[FireplaceIndex, 1]];
        Slot2Pic.sprite = SprAndTitles.ItemSprites[InvData.FireplaceItems[FireplaceIndex, 2]];
        Slot3Pic.sprite = SprAndTitles.ItemSprites[InvData.FireplaceItems[FireplaceIndex, 3]];

        FuelSlot.Index = InvData.FireplaceItems[FireplaceIndex, 0];
        Slot1.Index = InvData.FireplaceItems[FireplaceIndex, 1];
        Slot2.Index = InvData.FireplaceItems[FireplaceIndex, 2];
        Slot3.Index = InvData.FireplaceItems[FireplaceIndex, 3];


        FuelNums.text = InvData.FireplaceItemsNums[FireplaceIndex, 0].ToString();
        Slot1Nums.text = InvData.FireplaceItemsNums[FireplaceIndex, 1].ToString();
        Slot2Nums.text = InvData.FireplaceItemsNums[FireplaceIndex, 2].ToString();
        Slot3Nums.text = InvData.FireplaceItemsNums[FireplaceIndex, 3].ToString();
        // Zero counts are shown as blank text.
        if (FuelNums.text == "0")
        {
            FuelNums.text = "";
        }
        if (Slot1Nums.text == "0")
        {
            Slot1Nums.text = "";
        }
        if (Slot2Nums.text == "0")
        {
            Slot2Nums.text = "";
        }
        if (Slot3Nums.text == "0")
        {
            Slot3Nums.text = "";
        }
    }
    /// <summary>
    /// Accepts an empty item (id 0) or any id listed in FuelArray. CheckIfSmelting below does the
    /// same against CookingArray.
    /// </summary>
    public bool CheckFuel(int Item)
    {
        bool R = false;

        if (Item == 0)
        {
            R = true;
        }

        for (int i = 0; i < FuelArray.Length; i++)
        {
            if (Item == FuelArray[i])
            {
                R = true;
            }
        }

        return R;
    }
    public bool CheckIfSmelting(int Item)
    {
        bool R = false;

        if (Item == 0)
        {
            R = true;
        }

        for (int i = 0; i < CookingArray.Length; i++)
        {
            if (Item == CookingArray[i])
            {
                R = true;

            }
        }

        return R;
    }
    /// <summary>
    /// A value of 500 or more addresses fireplace slot value - 500 in this row; a lower value is an
    /// index into ArrayOfInventory. Example: From 502 and To 7 pairs fireplace slot 2 with
    /// inventory slot 7, and From 7 and To 500 moves inventory slot 7 into the fuel slot.
    /// </summary>
    public void TryToSwap(int From , int To)
    {
        // Equal indices change nothing, but FormList below still runs.
        if (From != To)
        {
            // Both values drop to 0..3 here, so the two checks after this block see values below
            // 500 and skip.
            if (From >= 500 && To >= 500)
            {
                To = To - 500;
                From = From - 500;
                // Different items exchange id and count. Matching items merge into To when
                // CheckSplitableFurnance returns true for that id, leaving From empty; otherwise
                // the two stacks trade counts.
                if (InvData.FireplaceItems[FireplaceIndex, To] != InvData.FireplaceItems[FireplaceIndex, From])
                {
                    int a = InvData.FireplaceItems[FireplaceIndex, To];
                    InvData.FireplaceItems[FireplaceIndex, To] = InvData.FireplaceItems[FireplaceIndex, From];
                    InvData.FireplaceItems[FireplaceIndex, From] = a;

                    int b = InvData.FireplaceItemsNums[FireplaceIndex, To];
                    InvData.FireplaceItemsNums[FireplaceIndex, To] = InvData.FireplaceItemsNums[FireplaceIndex, From];
                    InvData.FireplaceItemsNums[FireplaceIndex, From] = b;
                }
                else
                {
                    if (InvData.GetComponent<SplitableConsumable>().CheckSplitableFurnance(InvData.FireplaceItems[FireplaceIndex, From]))
                    {
                        InvData.FireplaceItemsNums[FireplaceIndex, To] += InvData.FireplaceItemsNums[FireplaceIndex, From];
                        InvData.FireplaceItems[FireplaceIndex, From] = 0;
                        InvData.FireplaceItemsNums[FireplaceIndex, From] = 0;
                    }
                    else
                    {
                        int a = InvData.FireplaceItems[FireplaceIndex, From];
                        InvData.FireplaceItems[FireplaceIndex, From] = InvData.FireplaceItems[FireplaceIndex, To];
                        InvData.FireplaceItems[FireplaceIndex, To] = a;

                        int b = InvData.FireplaceItemsNums[FireplaceIndex, From];
                        InvData.FireplaceItemsNums[FireplaceIndex, From] = InvData.FireplaceItemsNums[FireplaceIndex, To];
                        InvData.FireplaceItemsNums[FireplaceIndex, To] = b;
                    }
                }
            }
            if (From >= 500)
            {
                From = From - 500;
                // Fireplace to inventory follows the same rule, and a merged stack lands in the
                // inventory slot.
                if (InvData.ArrayOfInventory[To] != InvData.FireplaceItems[FireplaceIndex, From])
                {
                    int a = InvData.ArrayOfInventory[To];
                    InvData.ArrayOfInventory[To] = InvData.FireplaceItems[FireplaceIndex, From];
                    InvData.FireplaceItems[FireplaceIndex, From] = a;

                    int b = InvData.ArrayOfInventoryNums[To];
                    InvData.ArrayOfInventoryNums[To] = InvData.FireplaceItemsNums[FireplaceIndex, From];
                    InvData.FireplaceItemsNums[FireplaceIndex, From] = b;
                }
                else
                {
                    if (InvData.GetComponent<SplitableConsumable>().CheckSplitableFurnance(InvData.FireplaceItems[FireplaceIndex, From]))
                    {
                        InvData.ArrayOfInventoryNums[To] += InvData.FireplaceItemsNums[FireplaceIndex, From];
                        InvData.FireplaceItems[FireplaceIndex, From] = 0;
                        InvData.FireplaceItemsNums[FireplaceIndex, From] = 0;
                    }
                    else
                    {
                        int a = InvData.FireplaceItems[FireplaceIndex, From];
                        InvData.FireplaceItems[FireplaceIndex, From] = InvData.ArrayOfInventory[To];
                        InvData.ArrayOfInventory[To] = a;


                        int b = InvData.FireplaceItemsNums[FireplaceIndex, From];
                        InvData.FireplaceItemsNums[FireplaceIndex, From] = InvData.ArrayOfInventoryNums[To];
                        InvData.ArrayOfInventoryNums[To] = b;
                    }
                }
            }
            if (To >= 500)
            {
                To = To - 500;
                // Inventory to fireplace: matching stackable items are added to the fireplace
                // slot.
                if (InvData.FireplaceItems[FireplaceIndex, To] != InvData.ArrayOfInventory[From])
                {
                    int a = InvData.ArrayOfInventory[From];
                    InvData.ArrayOfInventory[From] = InvData.FireplaceItems[FireplaceIndex, To];
                    InvData.FireplaceItems[FireplaceIndex, To] = a;


                    int b = InvData.ArrayOfInventoryNums[From];
                    InvData.ArrayOfInventoryNums[From] = InvData.FireplaceItemsNums[FireplaceIndex, To];
                    InvData.FireplaceItemsNums[FireplaceIndex, To] = b;
                }
                else
                {
                    if (InvData.GetComponent<SplitableConsumable>().CheckSplitableFurnance(InvData.FireplaceItems[FireplaceIndex, To]))
                    {
                        InvData.FireplaceItemsNums[FireplaceIndex, To] += InvData.ArrayOfInventoryNums[From];
                        InvData.ArrayOfInventory[From] = 0;
                        InvData.ArrayOfInventoryNums[From] = 0;
                    }
                    else
                    {
                        int a = InvData.ArrayOfInventory[From];
                        InvData.ArrayOfInventory[From] = InvData.FireplaceItems[FireplaceIndex, To];
                        InvData.FireplaceItems[FireplaceIndex, To] = a;


                        int b = InvData.ArrayOfInventoryNums[From];
                        InvData.ArrayOfInventoryNums[From] = InvData.FireplaceItemsNums[FireplaceIndex, To];
                        InvData.FireplaceItemsNums[FireplaceIndex, To] = b;
                    }

                }
            }

        }

        // Runs after every swap attempt, so the fuel slot can light and the UI shows the new
        // contents.
        FormList();
    }
}
