using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Cooking at the campfire and smelting at the furnace of the Beach. Slot 150 holds the campfire's
/// fuel and 151–153 its food; 155 holds the furnace's fuel and 156–158 its ore. A station works
/// while a unit of fuel burns; meanwhile each of its slots holding an item it can process turns one
/// unit into the product every RefineTime seconds, and the product goes into the inventory's first
/// 12 slots.
/// </summary>
public class RefineControl : MonoBehaviour
{
    public bool CampfireIsWorking;
    public bool FurnanceIsWorking;
    /// <summary>
    /// Seconds left of the fuel unit burning at each station.
    /// </summary>
    public float CampfireFuelTimer;
    public float FurnanceFuelTimer;
    /// <summary>
    /// Seconds one unit of fuel burns, at either station (the campfire widget reads it too).
    /// </summary>
    public float FurnanceFuelOriginal = 30f;
    /// <summary>
    /// Which of the three slots of each station holds an item it can process.
    /// </summary>
    public bool[] CookingSlots = new bool[3];
    public bool[] FurnanceSlots = new bool[3];

    /// <summary>
    /// Seconds one unit takes to cook or smelt.
    /// </summary>
    const float RefineTime = 10f;
    /// <summary>
    /// Seconds left until each slot's next product; a slot without progress holds RefineTime.
    /// </summary>
    float[] CookingTimers = { RefineTime, RefineTime, RefineTime };
    float[] FurnanceTimers = { RefineTime, RefineTime, RefineTime };

    AllSlotsData AllSlots;

    void Awake()
    {
        // Taken in Awake, because AllSlotsData's Start may call CalculateResLastConnection before
        // this component's Start.
        AllSlots = GetComponent<AllSlotsData>();
    }

    void Update()
    {
        if (Run(Time.deltaTime))
        {
            AllSlots.Refresh();
        }
    }

    /// <summary>
    /// Lights a unit of fuel at each station that is not working and has fuel in its fuel slot.
    /// </summary>
    public void CheckFuel()
    {
        if (!CampfireIsWorking)
        {
            LightFuel(150, ref CampfireIsWorking, ref CampfireFuelTimer);
        }
        if (!FurnanceIsWorking)
        {
            LightFuel(155, ref FurnanceIsWorking, ref FurnanceFuelTimer);
        }
    }

    /// <summary>
    /// Marks the slots that hold something their station can process: cookable items at the
    /// campfire, ore (IsRefined) at the furnace.
    /// </summary>
    public void CheckSlots()
    {
        for (int i = 0; i < 3; i++)
        {
            CookingSlots[i] = AllSlots.AllSlotsItems[151 + i].IsCookable && AllSlots.AllSlotsItems[151 + i].Quantity > 0;
            FurnanceSlots[i] = AllSlots.AllSlotsItems[156 + i].IsRefined && AllSlots.AllSlotsItems[156 + i].Quantity > 0;
        }
    }

    /// <summary>
    /// A slot whose item moved starts again from nothing. AllSlotsData also passes 154 and 159,
    /// which hold nothing to process.
    /// </summary>
    public void EraseProgress(int slot)
    {
        if (slot > 150 && slot < 154)
        {
            CookingTimers[slot - 151] = RefineTime;
        }
        if (slot > 155 && slot < 159)
        {
            FurnanceTimers[slot - 156] = RefineTime;
        }
    }

    /// <summary>
    /// Keeps both stations' state in the save; AllSlotsData calls it on the Beach, where it also
    /// stamps LastRefineSave.
    /// </summary>
    public void SaveState()
    {
        PlayerPrefs.SetInt("CampfireIsWorking", CampfireIsWorking ? 1 : 0);
        PlayerPrefs.SetInt("FurnanceIsWorking", FurnanceIsWorking ? 1 : 0);
        PlayerPrefs.SetFloat("CampfireFuelTimer", CampfireFuelTimer);
        PlayerPrefs.SetFloat("FurnanceFuelTimer", FurnanceFuelTimer);
        for (int i = 0; i < 3; i++)
        {
            PlayerPrefs.SetFloat("CookingTimer" + i, CookingTimers[i]);
            PlayerPrefs.SetFloat("FurnanceTimer" + i, FurnanceTimers[i]);
        }
    }

    /// <summary>
    /// Runs both stations, from the state saved with the LastRefineSave stamp, for the time the
    /// game was away from the Beach. AllSlotsData calls it right after loading, before it derives
    /// the items' flags from their names, so that is done here first; AllSlotsData redraws and
    /// saves afterwards.
    /// </summary>
    public void CalculateResLastConnection(int elapsedMs)
    {
        CampfireIsWorking = PlayerPrefs.GetInt("CampfireIsWorking") == 1;
        FurnanceIsWorking = PlayerPrefs.GetInt("FurnanceIsWorking") == 1;
        CampfireFuelTimer = PlayerPrefs.GetFloat("CampfireFuelTimer");
        FurnanceFuelTimer = PlayerPrefs.GetFloat("FurnanceFuelTimer");
        for (int i = 0; i < 3; i++)
        {
            CookingTimers[i] = PlayerPrefs.GetFloat("CookingTimer" + i);
            FurnanceTimers[i] = PlayerPrefs.GetFloat("FurnanceTimer" + i);
        }
        AllSlots.StaticFieldsCleanup();
        Run(elapsedMs / 1000f);
    }

    /// <summary>
    /// Runs both stations for the given seconds; true when a fuel unit was lit or burnt out or a
    /// product was made.
    /// </summary>
    bool Run(float Seconds)
    {
        bool Changed = RunStation(150, CookingSlots, CookingTimers, ref CampfireIsWorking, ref CampfireFuelTimer, Seconds);
        if (RunStation(155, FurnanceSlots, FurnanceTimers, ref FurnanceIsWorking, ref FurnanceFuelTimer, Seconds))
        {
            Changed = true;
        }
        return Changed;
    }

    /// <summary>
    /// Goes from one event to the next (a fuel unit burning out, a slot finishing a unit) until the
    /// time is used up or no fuel is left, so a long time away gives the same result as frames.
    /// </summary>
    bool RunStation(int FuelSlot, bool[] Working, float[] Timers, ref bool IsWorking, ref float FuelTimer, float Seconds)
    {
        bool Changed = false;
        while (Seconds > 0f)
        {
            if (!IsWorking)
            {
                if (!LightFuel(FuelSlot, ref IsWorking, ref FuelTimer))
                {
                    break;
                }
                Changed = true;
            }
            CheckSlots();

            float Step = Mathf.Min(Seconds, FuelTimer);
            for (int i = 0; i < 3; i++)
            {
                // A finished slot waiting for room in the inventory does not shorten the step.
                if (Working[i] && Timers[i] > 0f && Timers[i] < Step)
                {
                    Step = Timers[i];
                }
            }
            Seconds -= Step;
            FuelTimer -= Step;

            for (int i = 0; i < 3; i++)
            {
                if (Working[i])
                {
                    Timers[i] = Mathf.Max(0f, Timers[i] - Step);
                    if (Timers[i] <= 0f && MakeProduct(FuelSlot + 1 + i))
                    {
                        Timers[i] = RefineTime;
                        Changed = true;
                    }
                }
            }

            if (FuelTimer <= 0f)
            {
                IsWorking = false;
                Changed = true;
            }
        }
        return Changed;
    }

    /// <summary>
    /// Takes one unit from the fuel slot and starts it burning. Only on the Beach: time spent in
    /// other scenes is made up by CalculateResLastConnection when the Beach starts again.
    /// </summary>
    bool LightFuel(int FuelSlot, ref bool IsWorking, ref float FuelTimer)
    {
        ItemClass Fuel = AllSlots.AllSlotsItems[FuelSlot];
        if (!Fuel.IsFuel || Fuel.Quantity <= 0 || SceneManager.GetActiveScene().name != "Beach")
        {
            return false;
        }
        Fuel.Quantity--;
        if (Fuel.Quantity == 0)
        {
            Fuel.Type = "Empty";
            AllSlots.CleanupEmptySlots();
        }
        IsWorking = true;
        FuelTimer = FurnanceFuelOriginal;
        return true;
    }

    /// <summary>
    /// Turns one unit of the slot's item into its product, stacked onto the same product among
    /// slots 0–11 or else put into the first empty one. With no room the unit stays and waits.
    /// </summary>
    bool MakeProduct(int Slot)
    {
        ItemClass Item = AllSlots.AllSlotsItems[Slot];
        string Product = ProductOf(Item.Description1);
        int Place = -1;
        for (int i = 0; i < 12; i++)
        {
            if (AllSlots.AllSlotsItems[i].Type != "Empty" && AllSlots.AllSlotsItems[i].Description1 == Product)
            {
                Place = i;
                break;
            }
        }
        if (Place == -1)
        {
            for (int i = 0; i < 12; i++)
            {
                if (AllSlots.AllSlotsItems[i].Type == "Empty")
                {
                    Place = i;
                    break;
                }
            }
        }
        if (Place == -1)
        {
            return false;
        }

        if (AllSlots.AllSlotsItems[Place].Type == "Empty")
        {
            // The name is enough: StaticFieldsCleanup gives the new stack its type, flags and
            // sprite.
            AllSlots.AllSlotsItems[Place].Description1 = Product;
            AllSlots.AllSlotsItems[Place].Quantity = 1;
            AllSlots.StaticFieldsCleanup();
        }
        else
        {
            AllSlots.AllSlotsItems[Place].Quantity++;
        }

        Item.Quantity--;
        if (Item.Quantity <= 0)
        {
            Item.Type = "Empty";
            AllSlots.CleanupEmptySlots();
        }
        return true;
    }

    /// <summary>
    /// What a raw item becomes: ore gives iron, berries jam, and the other cookable food (fish,
    /// mushrooms) soup.
    /// </summary>
    string ProductOf(string Item)
    {
        if (Item == "Ore")
        {
            return "Iron";
        }
        if (Item == "Berries")
        {
            return "Jam";
        }
        return "Soup";
    }
}
