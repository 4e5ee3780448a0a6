/*
 * Keeps one shared array of 300 item slots that every inventory, crafting and equipment widget
 * reads, and applies the player's drag-and-drop moves to it. Start creates all the slots empty,
 * then either loads a PlayerPrefs save or writes a fresh one. It then rebuilds the fixed slot 45,
 * fills in each item's derived fields from its name, and clears empty slots. Refresh redraws every
 * widget and then calls SaveToPrefs, so any method that ends in Refresh also persists the slots;
 * AddResource and UpdateInventory do not, and leave that to the caller. Every item property other
 * than counts, durability and weapon stats is rebuilt from Description1 by StaticFieldsCleanup, so
 * code that renames an item should run it before Refresh.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AllSlotsData : MonoBehaviour
{
    /// <summary>
    /// Slots are addressed by fixed index rather than searched by owner. The code here treats 0–11
    /// as the slots a split stack can land in, 40 as the weapon slot, 41 as the healing slot, 42–44
    /// as relic slots, 45 as the built-in default weapon, 100 as the tool slot that AddResource
    /// reads, and 250–253 as where gathered resources go. Start replaces whatever the Inspector
    /// held with a new array of 300.
    /// </summary>
    public ItemClass[] AllSlotsItems;
    public RectTransform[] AllSlots;
    /// <summary>
    /// Each of these widgets is redrawn from AllSlotsItems by Refresh; LootV uses Refresh rather
    /// than FormVidget, and DeleteV is only opened from TryToSwap.
    /// </summary>
    public InventoryVidget Inventory;
    public InventoryVidget Storage;
    public CampfireVidget Campfire;
    public FurnanceVidget Furnance;
    public SummonVidget SummonV;
    public SharpenVidget SharpenV;
    public EnchantVidget EnchantV;
    public LibraryVidget LibraryV;
    public LootVidget LootV;
    public DurabilityVidget DurabilityV;
    public EquipmentVidget EquipmentV;
    public BuildVidget BuildV;
    public DeleteVidget DeleteV;

    public AbilitiesController HeroAbilities;
    /// <summary>
    /// Assigned in Start, so MakeRefine and SaveToPrefs must not run before Start on this object;
    /// TryToSwap looks the component up again itself.
    /// </summary>
    RefineControl RefineCtrl;


    public UIController UiCtrl;
    public AudioUiController AudioUiCtrl;
    
    void Start()
    {
        RefineCtrl = GetComponent<RefineControl>();
        // Each slot gets its own ItemClass instance, so later writes to one slot never show up in
        // another; sprite 0 of SpritesAndTitles is the look used for every empty slot here.
        AllSlotsItems = new ItemClass[300];
        for (int i = 0; i < AllSlotsItems.Length; i++)
        {
            AllSlotsItems[i] = new ItemClass();
            AllSlotsItems[i].Type = "Empty";
            AllSlotsItems[i].Quantity = 0;
            AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[0];
        }

        // Slot 1's saved Type acts as the marker that a save exists, because the first-run
        // SaveToPrefs writes "Empty" into it. A missing key reads back as an empty string, which
        // sends the code to the first-run branch.
        if (PlayerPrefs.GetString("Type1") != "")
        {
            LoadFromPrefs();


            // Offline refine progress is only worked out when the Beach scene starts, which
            // matches SaveToPrefs only storing the refine time in that scene.
            if (SceneManager.GetActiveScene().name == "Beach")
            {
                MakeRefine();
            }
        }
        else
        {


            // First run: the saved slots are written out empty so that a save exists from now on.
            SaveToPrefs();
        }
        // Slot 45 is outside every range SaveToPrefs writes, so it is rebuilt from code on every
        // start instead of being loaded.
        SetDefaultItems();
        // Run before CleanupEmptySlots so that loaded names get their Type, flags and sprite
        // first. The final Refresh then redraws everything and writes the save straight back.
        StaticFieldsCleanup();
        CleanupEmptySlots();
        Refresh();


    }

    public void Update()
    {
        
    }

    /// <summary>
    /// Tells RefineControl how much real time has passed since the Beach scene last saved, so
    /// progress can be added for the time the game was closed. It does nothing when no refine time
    /// was ever saved.
    /// </summary>
    public void MakeRefine()
    {
        System.DateTime newTime = System.DateTime.Now;
        var tempTimeInString = PlayerPrefs.GetString("LastRefineSave");
        
        if(tempTimeInString != "")
        {
          
            // Convert.ToDateTime throws FormatException if the stored text is not a date. If the
            // clock now reads earlier than the saved time, the span is negative and so is the
            // value passed on.
            var tsp = newTime - Convert.ToDateTime(tempTimeInString);
            
            // The span is converted to whole milliseconds and capped at int.MaxValue, which is
            // about 24.8 days; for example 90 seconds away passes 90000.
            RefineCtrl.CalculateResLastConnection((int)Math.Min(tsp.TotalMilliseconds, int.MaxValue));
            
           
        }

    }

    /// <summary>
    /// Rebuilds only slot 45 and zeroes MapRefineBoxStaic.MapSavedSeconds. Nothing is redrawn or
    /// saved here.
    /// </summary>
    public void UpdateInventory()
    {
        SetDefaultItems();

        MapRefineBoxStaic.MapSavedSeconds = 0;
    }


    /// <summary>
    /// Copies every saved field back into the slots that Start has already created, so it needs
    /// Start's array. Names are loaded but Type-derived fields and sprites are not, which is why
    /// Start runs StaticFieldsCleanup afterwards.
    /// </summary>
    public void LoadFromPrefs()
    {

        for (int i = 0; i < AllSlotsItems.Length; i++)
        {
            // A slot that is never saved stays as Start made it.
            if (!PlayerPrefs.HasKey("Type" + i)) continue;
            AllSlotsItems[i].Type = PlayerPrefs.GetString("Type" + i);
            // PlayerPrefs returns 0 or an empty string for any key that was never written, so
            // fields that SaveToPrefs skipped come back as defaults.
            AllSlotsItems[i].Quantity = PlayerPrefs.GetInt("Quantity" + i);
            AllSlotsItems[i].Description1 = PlayerPrefs.GetString("Description1_" + i);
            AllSlotsItems[i].Description2 = PlayerPrefs.GetString("Description2_" + i);
            AllSlotsItems[i].DurabilityCurrent = PlayerPrefs.GetFloat("DurabilityCurrent" + i);
            AllSlotsItems[i].DurabilityMax = PlayerPrefs.GetFloat("DurabilityMax" + i);
            
            // SaveToPrefs only writes these stats when the slot holds a Weapon. For a slot that
            // has never held one they read back as 0.
            AllSlotsItems[i].SimpleMin = PlayerPrefs.GetInt("SimpleMin" + i); 
            AllSlotsItems[i].SimpleMax = PlayerPrefs.GetInt("SimpleMax" + i); 
            AllSlotsItems[i].GoodChance = PlayerPrefs.GetInt("GoodChance" + i); 
            AllSlotsItems[i].GoodMin = PlayerPrefs.GetInt("GoodMin" + i); 
            AllSlotsItems[i].GoodMax = PlayerPrefs.GetInt("GoodMax" + i); 
            AllSlotsItems[i].PerfectChance = PlayerPrefs.GetInt("PerfectChance" + i); 
            AllSlotsItems[i].PerfectMin = PlayerPrefs.GetInt("PerfectMin" + i); 
            AllSlotsItems[i].PerfectMax = PlayerPrefs.GetInt("PerfectMax" + i);
        }
        // Relic effects and the heal button depend on what sits in the equipment slots, so they
        // are re-evaluated once all slots are filled.
        HeroAbilities.CheckRelics();
        UiCtrl.UpdateHealBtn();
    }

    /// <summary>
    /// Called at the end of every Refresh and on a first run. It writes each persisted slot's name,
    /// count, descriptions and durability under keys that are the field name followed by the slot
    /// index, for example "Quantity41" or "Description1_41".
    /// </summary>
    public void SaveToPrefs()
    {
        // The time is stored as round-trip text, which Convert.ToDateTime in MakeRefine parses
        // back under any culture.
        string tempTimeInString = System.DateTime.Now.ToString("o");



        // The refine timestamp and RefineControl's own state are only written from the Beach
        // scene, so saves made elsewhere keep the last Beach time for MakeRefine.
        if (SceneManager.GetActiveScene().name == "Beach")
        {
            PlayerPrefs.SetString("LastRefineSave", tempTimeInString);
            RefineCtrl.SaveState();
        }

        // Only slots 0–11, 40–44, 50–79, 150–153, 155–158 and 270 are written. Any other slot is
        // never saved, so what it holds lasts only for the session, and LoadFromPrefs leaves it
        // Empty.
        for (int i = 0; i < 12; i++)
        {
          
            PlayerPrefs.SetString("Type" + i, AllSlotsItems[i].Type);
            PlayerPrefs.SetInt("Quantity" + i, AllSlotsItems[i].Quantity);
            PlayerPrefs.SetString("Description1_" + i, AllSlotsItems[i].Description1);
            PlayerPrefs.SetString("Description2_" + i, AllSlotsItems[i].Description2);
            PlayerPrefs.SetFloat("DurabilityCurrent" + i, AllSlotsItems[i].DurabilityCurrent);
            PlayerPrefs.SetFloat("DurabilityMax" + i, AllSlotsItems[i].DurabilityMax);

            // Weapon stats are written only for weapons, so a slot that held a weapon earlier
            // keeps its old stat keys in PlayerPrefs after it changes.
            if (AllSlotsItems[i].Type == "Weapon")
            {

                PlayerPrefs.SetInt("SimpleMin" + i, AllSlotsItems[i].SimpleMin);
                PlayerPrefs.SetInt("SimpleMax" + i, AllSlotsItems[i].SimpleMax);
                PlayerPrefs.SetInt("GoodChance" + i, AllSlotsItems[i].GoodChance);
                PlayerPrefs.SetInt("GoodMin" + i, AllSlotsItems[i].GoodMin);
                PlayerPrefs.SetInt("GoodMax" + i, AllSlotsItems[i].GoodMax);
                PlayerPrefs.SetInt("PerfectChance" + i, AllSlotsItems[i].PerfectChance);
                PlayerPrefs.SetInt("PerfectMin" + i, AllSlotsItems[i].PerfectMin);
                PlayerPrefs.SetInt("PerfectMax" + i, AllSlotsItems[i].PerfectMax);
               
            }
        }

        // Equipment slots 40–44: weapon, healing and three relics.
        for (int i = 40; i < 45; i++)
        {

            PlayerPrefs.SetString("Type" + i, AllSlotsItems[i].Type);
            PlayerPrefs.SetInt("Quantity" + i, AllSlotsItems[i].Quantity);
            PlayerPrefs.SetString("Description1_" + i, AllSlotsItems[i].Description1);
            PlayerPrefs.SetString("Description2_" + i, AllSlotsItems[i].Description2);
            PlayerPrefs.SetFloat("DurabilityCurrent" + i, AllSlotsItems[i].DurabilityCurrent);
            PlayerPrefs.SetFloat("DurabilityMax" + i, AllSlotsItems[i].DurabilityMax);

            if (AllSlotsItems[i].Type == "Weapon")
            {

                PlayerPrefs.SetInt("SimpleMin" + i, AllSlotsItems[i].SimpleMin);
                PlayerPrefs.SetInt("SimpleMax" + i, AllSlotsItems[i].SimpleMax);
                PlayerPrefs.SetInt("GoodChance" + i, AllSlotsItems[i].GoodChance);
                PlayerPrefs.SetInt("GoodMin" + i, AllSlotsItems[i].GoodMin);
                PlayerPrefs.SetInt("GoodMax" + i, AllSlotsItems[i].GoodMax);
                PlayerPrefs.SetInt("PerfectChance" + i, AllSlotsItems[i].PerfectChance);
                PlayerPrefs.SetInt("PerfectMin" + i, AllSlotsItems[i].PerfectMin);
                PlayerPrefs.SetInt("PerfectMax" + i, AllSlotsItems[i].PerfectMax);
            
            }
        }
        for (int i = 50; i < 80; i++)
        {

            PlayerPrefs.SetString("Type" + i, AllSlotsItems[i].Type);
            PlayerPrefs.SetInt("Quantity" + i, AllSlotsItems[i].Quantity);
            PlayerPrefs.SetString("Description1_" + i, AllSlotsItems[i].Description1);
            PlayerPrefs.SetString("Description2_" + i, AllSlotsItems[i].Description2);
            PlayerPrefs.SetFloat("DurabilityCurrent" + i, AllSlotsItems[i].DurabilityCurrent);
            PlayerPrefs.SetFloat("DurabilityMax" + i, AllSlotsItems[i].DurabilityMax);
            if (AllSlotsItems[i].Type == "Weapon")
            {

                PlayerPrefs.SetInt("SimpleMin" + i, AllSlotsItems[i].SimpleMin);
                PlayerPrefs.SetInt("SimpleMax" + i, AllSlotsItems[i].SimpleMax);
                PlayerPrefs.SetInt("GoodChance" + i, AllSlotsItems[i].GoodChance);
                PlayerPrefs.SetInt("GoodMin" + i, AllSlotsItems[i].GoodMin);
                PlayerPrefs.SetInt("GoodMax" + i, AllSlotsItems[i].GoodMax);
                PlayerPrefs.SetInt("PerfectChance" + i, AllSlotsItems[i].PerfectChance);
                PlayerPrefs.SetInt("PerfectMin" + i, AllSlotsItems[i].PerfectMin);
                PlayerPrefs.SetInt("PerfectMax" + i, AllSlotsItems[i].PerfectMax);
            
            }
        }
        for (int i = 150; i < 154; i++)
        {

            PlayerPrefs.SetString("Type" + i, AllSlotsItems[i].Type);
            PlayerPrefs.SetInt("Quantity" + i, AllSlotsItems[i].Quantity);
            PlayerPrefs.SetString("Description1_" + i, AllSlotsItems[i].Description1);
            PlayerPrefs.SetString("Description2_" + i, AllSlotsItems[i].Description2);
            PlayerPrefs.SetFloat("DurabilityCurrent" + i, AllSlotsItems[i].DurabilityCurrent);
            PlayerPrefs.SetFloat("DurabilityMax" + i, AllSlotsItems[i].DurabilityMax);
            if (AllSlotsItems[i].Type == "Weapon")
            {

                PlayerPrefs.SetInt("SimpleMin" + i, AllSlotsItems[i].SimpleMin);
                PlayerPrefs.SetInt("SimpleMax" + i, AllSlotsItems[i].SimpleMax);
                PlayerPrefs.SetInt("GoodChance" + i, AllSlotsItems[i].GoodChance);
                PlayerPrefs.SetInt("GoodMin" + i, AllSlotsItems[i].GoodMin);
                PlayerPrefs.SetInt("GoodMax" + i, AllSlotsItems[i].GoodMax);
                PlayerPrefs.SetInt("PerfectChance" + i, AllSlotsItems[i].PerfectChance);
                PlayerPrefs.SetInt("PerfectMin" + i, AllSlotsItems[i].PerfectMin);
                PlayerPrefs.SetInt("PerfectMax" + i, AllSlotsItems[i].PerfectMax);
            
            }
        }
        for (int i = 155; i < 159; i++)
        {

            PlayerPrefs.SetString("Type" + i, AllSlotsItems[i].Type);
            PlayerPrefs.SetInt("Quantity" + i, AllSlotsItems[i].Quantity);
            PlayerPrefs.SetString("Description1_" + i, AllSlotsItems[i].Description1);
            PlayerPrefs.SetString("Description2_" + i, AllSlotsItems[i].Description2);
            PlayerPrefs.SetFloat("DurabilityCurrent" + i, AllSlotsItems[i].DurabilityCurrent);
            PlayerPrefs.SetFloat("DurabilityMax" + i, AllSlotsItems[i].DurabilityMax);
            if (AllSlotsItems[i].Type == "Weapon")
            {

                PlayerPrefs.SetInt("SimpleMin" + i, AllSlotsItems[i].SimpleMin);
                PlayerPrefs.SetInt("SimpleMax" + i, AllSlotsItems[i].SimpleMax);
                PlayerPrefs.SetInt("GoodChance" + i, AllSlotsItems[i].GoodChance);
                PlayerPrefs.SetInt("GoodMin" + i, AllSlotsItems[i].GoodMin);
                PlayerPrefs.SetInt("GoodMax" + i, AllSlotsItems[i].GoodMax);
                PlayerPrefs.SetInt("PerfectChance" + i, AllSlotsItems[i].PerfectChance);
                PlayerPrefs.SetInt("PerfectMin" + i, AllSlotsItems[i].PerfectMin);
                PlayerPrefs.SetInt("PerfectMax" + i, AllSlotsItems[i].PerfectMax);
            
            }
        }

        for (int i = 270; i < 271; i++)
        {

            PlayerPrefs.SetString("Type" + i, AllSlotsItems[i].Type);
            PlayerPrefs.SetInt("Quantity" + i, AllSlotsItems[i].Quantity);
            PlayerPrefs.SetString("Description1_" + i, AllSlotsItems[i].Description1);
            PlayerPrefs.SetString("Description2_" + i, AllSlotsItems[i].Description2);
            PlayerPrefs.SetFloat("DurabilityCurrent" + i, AllSlotsItems[i].DurabilityCurrent);
            PlayerPrefs.SetFloat("DurabilityMax" + i, AllSlotsItems[i].DurabilityMax);
            if (AllSlotsItems[i].Type == "Weapon")
            {

                PlayerPrefs.SetInt("SimpleMin" + i, AllSlotsItems[i].SimpleMin);
                PlayerPrefs.SetInt("SimpleMax" + i, AllSlotsItems[i].SimpleMax);
                PlayerPrefs.SetInt("GoodChance" + i, AllSlotsItems[i].GoodChance);
                PlayerPrefs.SetInt("GoodMin" + i, AllSlotsItems[i].GoodMin);
                PlayerPrefs.SetInt("GoodMax" + i, AllSlotsItems[i].GoodMax);
                PlayerPrefs.SetInt("PerfectChance" + i, AllSlotsItems[i].PerfectChance);
                PlayerPrefs.SetInt("PerfectMin" + i, AllSlotsItems[i].PerfectMin);
                PlayerPrefs.SetInt("PerfectMax" + i, AllSlotsItems[i].PerfectMax);

            }
        }
    }


    /// <summary>
    /// Sets up a fixed starting inventory without loading any save. Most slots get only a name and
    /// a count, and StaticFieldsCleanup near the end supplies their Type, flags and sprite. For
    /// example, slot 1 named "Wood" becomes a Resource with sprite 2.
    /// </summary>
    public void StaticInventoryWOServer()
    {
        SetDefaultItems();

        AllSlotsItems[1].Description1 = "Wood";
        AllSlotsItems[1].Quantity = 150;


        AllSlotsItems[2].Description1 = "Stone";
        AllSlotsItems[2].Quantity = 200;

        AllSlotsItems[3].Description1 = "Ore";
        AllSlotsItems[3].Quantity = 50;

        AllSlotsItems[4].Description1 = "Iron";
        AllSlotsItems[4].Quantity = 150;


        AllSlotsItems[5].Description1 = "Horseshoe";
        AllSlotsItems[5].Description2 = "2";
        AllSlotsItems[5].Type = "Relic";
        AllSlotsItems[5].Quantity = 1;
        AllSlotsItems[5].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[90];


        AllSlotsItems[6].Description1 = "Stone Knife";
        AllSlotsItems[6].Quantity = 1;
        AllSlotsItems[6].DurabilityCurrent = 10;



        AllSlotsItems[6].Description1 = "Mushroom";
        AllSlotsItems[6].Quantity = 20;


        AllSlotsItems[8].Description1 = "Magic Essence";
        AllSlotsItems[8].Quantity = 10;

        AllSlotsItems[9].Description1 = "Coins";
        AllSlotsItems[9].Quantity = 10;

        AllSlotsItems[10].Description1 = "Fish";
        AllSlotsItems[10].Quantity = 10;


        AllSlotsItems[11].Description1 = "Iron Picaxe";
        AllSlotsItems[11].Quantity = 1;
        AllSlotsItems[11].DurabilityCurrent = 10;

        AllSlotsItems[7].Description1 = "Iron Hatchet";
        AllSlotsItems[7].Quantity = 1;
        AllSlotsItems[7].DurabilityCurrent = 10;


        // These assignments come last for slot 6, so after this method slot 6 holds the Katana
        // weapon and the earlier names written to it are gone.
        AllSlotsItems[6].Description1 = "Katana";
        AllSlotsItems[6].Quantity = 1;
        AllSlotsItems[6].Type = "Weapon";
        AllSlotsItems[6].SimpleMin = 1;
        AllSlotsItems[6].SimpleMax = 3;
        AllSlotsItems[6].GoodChance = 20;
        AllSlotsItems[6].GoodMin = 3;
        AllSlotsItems[6].GoodMax = 5;
        AllSlotsItems[6].PerfectChance = 50;
        AllSlotsItems[6].PerfectMin = 7;
        AllSlotsItems[6].PerfectMax = 15;
        AllSlotsItems[6].DurabilityCurrent = 100;
        AllSlotsItems[6].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[49];



        AllSlotsItems[41].Type = "Healing";
        AllSlotsItems[41].Description1 = "Soup";
        // StaticFieldsCleanup then sets Description2 for every "Soup" to "2", so this value does
        // not last past the cleanup below.
        AllSlotsItems[41].Description2 = "1";
        AllSlotsItems[41].Quantity = 10;
        AllSlotsItems[41].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[19];

        HeroAbilities.CheckRelics();
        StaticFieldsCleanup();
        CleanupEmptySlots();
        // Redraws all widgets and, through Refresh, writes the new inventory to PlayerPrefs.
        Refresh();

        UiCtrl.UpdateHealBtn();
    }

    /// <summary>
    /// Adds one gathering yield, chosen by the tool in slot 100, to the output slots 250–253. It
    /// only changes the slot array; it does not redraw or save, and it does not touch tool
    /// durability.
    /// </summary>
    public void AddResource(int PlaceIndex)
    {
        if (AllSlotsItems[100].Description1 == "Stone Hatchet")
        {
            for (int i = 0; i < 4; i++)
            {

                // The scan takes the first slot that is either Empty or already holds the same
                // resource. For example, if 250 is Empty and 251 already holds Wood, the Wood goes
                // to 250 and makes a second stack. If all four slots hold other items, the yield
                // is lost.
                if (AllSlotsItems[250 + i].Type == "Empty" || AllSlotsItems[250 + i].Description1 == "Wood")
                {
                    AllSlotsItems[250 + i].Type = "Resource";
                    AllSlotsItems[250 + i].Description1 = "Wood";
                    AllSlotsItems[250 + i].Quantity += UnityEngine.Random.Range(3, 4);
                    break;
                }
            }
        }

        // Ore and Stone use separate scans. The Ore placed by the first scan is not Stone, so when
        // the slots start empty Ore lands in 250 and Stone in 251.
        if (AllSlotsItems[100].Description1 == "Stone Picaxe")
        {
            for (int i = 0; i < 4; i++)
            {

                if (AllSlotsItems[250 + i].Type == "Empty" || AllSlotsItems[250 + i].Description1 == "Ore")
                {
                    AllSlotsItems[250 + i].Type = "Resource";
                    AllSlotsItems[250 + i].Description1 = "Ore";
                    AllSlotsItems[250 + i].Quantity++;
                    break;
                }
            }

            for (int i = 0; i < 4; i++)
            {

                if (AllSlotsItems[250 + i].Type == "Empty" || AllSlotsItems[250 + i].Description1 == "Stone")
                {
                    AllSlotsItems[250 + i].Type = "Resource";
                    AllSlotsItems[250 + i].Description1 = "Stone";
                    AllSlotsItems[250 + i].Quantity++;
                    break;
                }
            }
        }

        if (AllSlotsItems[100].Description1 == "Stone Knife")
        {
            for (int i = 0; i < 4; i++)
            {

                if (AllSlotsItems[250 + i].Type == "Empty" || AllSlotsItems[250 + i].Description1 == "Mushroom")
                {
                    AllSlotsItems[250 + i].Type = "Resource";
                    AllSlotsItems[250 + i].Description1 = "Mushroom";
                    AllSlotsItems[250 + i].Quantity += UnityEngine.Random.Range(2, 3);
                    break;
                }
            }
        }

        if (AllSlotsItems[100].Description1 == "Iron Hatchet")
        {
            for (int i = 0; i < 4; i++)
            {

                if (AllSlotsItems[250 + i].Type == "Empty" || AllSlotsItems[250 + i].Description1 == "Wood")
                {
                    AllSlotsItems[250 + i].Type = "Resource";
                    AllSlotsItems[250 + i].Description1 = "Wood";
                    // The iron hatchet adds a fixed 9 Wood.
                    AllSlotsItems[250 + i].Quantity += 9;
                    break;
                }
            }
        }

        if (AllSlotsItems[100].Description1 == "Iron Picaxe")
        {
            for (int i = 0; i < 4; i++)
            {

                if (AllSlotsItems[250 + i].Type == "Empty" || AllSlotsItems[250 + i].Description1 == "Ore")
                {
                    AllSlotsItems[250 + i].Type = "Resource";
                    AllSlotsItems[250 + i].Description1 = "Ore";
                    AllSlotsItems[250 + i].Quantity += UnityEngine.Random.Range(4, 5);
                    break;
                }
            }

            for (int i = 0; i < 4; i++)
            {

                if (AllSlotsItems[250 + i].Type == "Empty" || AllSlotsItems[250 + i].Description1 == "Stone")
                {
                    AllSlotsItems[250 + i].Type = "Resource";
                    AllSlotsItems[250 + i].Description1 = "Stone";
                    AllSlotsItems[250 + i].Quantity++;
                    break;
                }
            }
        }

        // The sickle adds Berries and Mushroom, each in its own scan like the picaxe's Ore and
        // Stone.
        if (AllSlotsItems[100].Description1 == "Iron Sicle")
        {
            for (int i = 0; i < 4; i++)
            {

                if (AllSlotsItems[250 + i].Type == "Empty" || AllSlotsItems[250 + i].Description1 == "Berries")
                {
                    AllSlotsItems[250 + i].Type = "Resource";
                    AllSlotsItems[250 + i].Description1 = "Berries";
                    AllSlotsItems[250 + i].Quantity += UnityEngine.Random.Range(3, 4);
                    break;
                }
            }
            for (int i = 0; i < 4; i++)
            {

                if (AllSlotsItems[250 + i].Type == "Empty" || AllSlotsItems[250 + i].Description1 == "Mushroom")
                {
                    AllSlotsItems[250 + i].Type = "Resource";
                    AllSlotsItems[250 + i].Description1 = "Mushroom";
                    AllSlotsItems[250 + i].Quantity += UnityEngine.Random.Range(3, 4);
                    break;
                }
            }
        }

            // Gathered slots only have Type, name and count set above; this call gives them their
            // flags, Description2 and sprite from the name.
            StaticFieldsCleanup();
    }
    
    /// <summary>
    /// Always overwrites slot 45 with the same built-in weapon. Its count, stats, durability and
    /// sprite are set here, while DurabilityMax and the flags keep whatever the slot already had.
    /// </summary>
    void SetDefaultItems()
    {
        AllSlotsItems[45].Description1 = "Simple Stick";
        AllSlotsItems[45].Quantity = 1;
        AllSlotsItems[45].Type = "Weapon";
        AllSlotsItems[45].SimpleMin = 1;
        AllSlotsItems[45].SimpleMax = 1;
        AllSlotsItems[45].GoodChance = 70;
        AllSlotsItems[45].GoodMin = 2;
        AllSlotsItems[45].GoodMax = 3;
        AllSlotsItems[45].PerfectChance = 90;
        AllSlotsItems[45].PerfectMin = 3;
        AllSlotsItems[45].PerfectMax = 5;
        // 666 is also the value Refresh passes to the durability widget when slot 40 holds no
        // weapon.
        AllSlotsItems[45].DurabilityCurrent = 666;
        AllSlotsItems[45].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[55];
    }

    /// <summary>
    /// Handles a drop of the slot at From onto To. To below 500 is a real slot index, while 555 and
    /// 666 are drop commands for splitting and deleting. In every case, refine progress is cleared
    /// for affected refine slots, and the call ends with a redraw and save.
    /// </summary>
    public void TryToSwap(int From, int To)
    {

        // When an item is dropped on itself no move is made, but the refine-progress checks and
        // the Refresh below still run.
        if (From != To)
        {

            if (To < 500)
            {
                // A move goes ahead only if both the equipment rules and the tool-slot rules allow
                // it. Otherwise nothing changes and no sound plays.
                if (CheckEquipment(From, To))
                {
                    if (CheckTools(From, To))
                    {
                        // Only Resource, Healing and QuestItem items stack, and only with items of
                        // the same Type. Everything else, weapons, tools and relics included, is
                        // always exchanged whole.
                        if ((AllSlotsItems[From].Type == "Resource" && AllSlotsItems[To].Type == "Resource") ||
                            (AllSlotsItems[From].Type == "Healing" && AllSlotsItems[To].Type == "Healing") ||
                            (AllSlotsItems[From].Type == "QuestItem" && AllSlotsItems[To].Type == "QuestItem"))
                        {

                           

                            // Same Type but a different name means two different stacks, so they
                            // trade places rather than merge.
                            if (AllSlotsItems[From].Description1 != AllSlotsItems[To].Description1)
                            {
                                ItemClass temp = AllSlotsItems[From];

                                AllSlotsItems[From] = AllSlotsItems[To];
                                AllSlotsItems[To] = temp;
                            }
                            else
                            {
                                // Merging has no upper limit, for example 30 Wood dropped on 25
                                // Wood leaves 55 in To. From is marked Empty and then reset to
                                // count 0 with no name or sprite.
                                AllSlotsItems[To].Quantity += AllSlotsItems[From].Quantity;
                                AllSlotsItems[From].Type = "Empty";
                                CleanupEmptySlots();
                            }
                        }
                        else
                        {
                            ItemClass temp = AllSlotsItems[From];

                            AllSlotsItems[From] = AllSlotsItems[To];
                            AllSlotsItems[To] = temp;
                        }

                        AudioUiCtrl.BtnPickPlay();
                    }
                    

                    // Relic effects are rechecked whenever the equipment rules allow the move,
                    // even if the tool check then blocks it.
                    HeroAbilities.CheckRelics();
                }
            }

            // 555 is a split command: half of the From stack moves into the first Empty slot among
            // 0–11. If From has a count of 1, is not a stackable type, or 0–11 has no Empty slot,
            // nothing changes.
            if(To == 555)
            {
                for (int i = 0; i < 12; i++)
                {
                    if (AllSlotsItems[i].Type == "Empty")
                    {
                        if (AllSlotsItems[From].Quantity > 1)
                        {
                            if (AllSlotsItems[From].Type == "Resource" || AllSlotsItems[From].Type == "Healing" || AllSlotsItems[From].Type == "QuestItem")
                            {

                                var tempFrom = AllSlotsItems[From].Quantity;

                                // Integer halving. For a stack of 7, From keeps 3, and the branch
                                // below gives the new slot 4, so the total stays 7.
                                AllSlotsItems[From].Quantity = AllSlotsItems[From].Quantity / 2;

                                // Only the fields a stackable item uses are copied, and durability
                                // and weapon stats are left as they were in the target slot.
                                AllSlotsItems[i].Type = AllSlotsItems[From].Type;
                                AllSlotsItems[i].IsRefined = AllSlotsItems[From].IsRefined;
                                AllSlotsItems[i].IsFuel = AllSlotsItems[From].IsFuel;
                                AllSlotsItems[i].IsCookable = AllSlotsItems[From].IsCookable;
                                AllSlotsItems[i].Description1 = AllSlotsItems[From].Description1;
                                AllSlotsItems[i].Description2 = AllSlotsItems[From].Description2;
                                AllSlotsItems[i].ItemSprite = AllSlotsItems[From].ItemSprite;

                                // On an even count both halves are equal (8 gives 4 and 4); on an
                                // odd count the new slot takes the extra one.
                                if (tempFrom % 2 == 0)
                                {
                                    AllSlotsItems[i].Quantity = AllSlotsItems[From].Quantity;
                                }
                                else
                                {
                                    AllSlotsItems[i].Quantity = AllSlotsItems[From].Quantity + 1;
                                }

                                CleanupEmptySlots();

                                break;
                            }
                           
                        }
                    }
                }
            }


            // 666 is a delete command. It only opens the delete widget for the From slot; nothing
            // is removed here.
            if(To == 666)
            {
                DeleteV.Open(From);
            }
        }
        
        
        // Moving an item into or out of slots 151–154 or 156–159 resets RefineControl's progress
        // for that slot, on both the From and the To side.
        if (From > 150 && From < 155)
        {
            GetComponent<RefineControl>().EraseProgress(From);
        }
        if (From > 155 && From < 160)
        {
            GetComponent<RefineControl>().EraseProgress(From);
        }
        
        if (To > 150 && To < 155)
        {
            GetComponent<RefineControl>().EraseProgress(To);
        }
        if (To > 155 && To < 160)
        {
            GetComponent<RefineControl>().EraseProgress(To);
        }
        // Tidies any slot the steps above left Empty, then redraws and saves.
        CleanupEmptySlots();
        Refresh();

    }


    /// <summary>
    /// Guards the tool slot 100. An item leaving it can only go to a slot holding a Tool or to an
    /// Empty slot, which makes the move an exchange of tools or an unequip. An item can only enter
    /// it if it is a Tool, so an empty slot cannot be dragged onto it. Moves that don't touch slot
    /// 100 always pass.
    /// </summary>
    bool CheckTools(int From, int To)
    {
        bool res = true;
        if (From == 100 || To == 100)
        {
            res = false;
            if (From == 100)
            {
                if (AllSlotsItems[To].Type == "Tool" || AllSlotsItems[To].Type == "Empty")
                {
                    res = true;
                }
            }
            if (To == 100)
            {
                if (AllSlotsItems[From].Type == "Tool")
                {
                    res = true;
                }
            }
        }

        return res;
    }

    /// <summary>
    /// Guards the equipment slots 40–44 and returns true for moves that don't touch them. The From
    /// rule and the To rule below can each set the result to true on their own, so a move passes if
    /// either rule allows it.
    /// </summary>
    bool CheckEquipment(int From, int To)
    {
        bool res = true;
        if (From == 40 || From == 41 || From == 42 || From == 43 || From == 44 || To == 40 || To == 41 || To == 42 || To == 43 || To == 44)
        {
            res = false;
            // The weapon in 40 can be exchanged with any Weapon slot, or moved to an Empty slot
            // outside the other equipment slots. For example, 40 to an empty 42 fails here and
            // also fails the To == 42 rule below.
            if (From == 40)
            {
                if (AllSlotsItems[To].Type == "Weapon" || (AllSlotsItems[To].Type == "Empty" && To != 41 && To != 42 && To != 43 && To != 44))
                {
                    res = true;
                }
            }
            if (From == 41)
            {
                if (AllSlotsItems[To].Type == "Healing" || (AllSlotsItems[To].Type == "Empty" && To != 40 && To != 42 && To != 43 && To != 44))
                {
                    res = true;
                }
            }
            if (From == 42)
            {
                // Relics in 42–44 can trade places with any Relic and can move into an Empty relic
                // slot, but not into the weapon or healing slot.
                if (AllSlotsItems[To].Type == "Relic" || (AllSlotsItems[To].Type == "Empty" && To != 41 && To != 40))
                {
                    res = true;
                }
            }
            if (From == 43)
            {
                if (AllSlotsItems[To].Type == "Relic" || (AllSlotsItems[To].Type == "Empty" && To != 41 && To != 40))
                {
                    res = true;
                }
            }
            if (From == 44)
            {
                if (AllSlotsItems[To].Type == "Relic" || (AllSlotsItems[To].Type == "Empty" && To != 41 && To != 40))
                {
                    res = true;
                }
            }

            // Entering an equipment slot requires the matching Type in From, so an Empty slot can
            // never be dragged onto 40–44.
            if (To == 40)
            {
                if (AllSlotsItems[From].Type == "Weapon")
                {
                    res = true;
                }
            }
            if (To == 41)
            {
                if (AllSlotsItems[From].Type == "Healing")
                {
                    res = true;
                }
            }
            if (To == 42)
            {
                if (AllSlotsItems[From].Type == "Relic")
                {
                    res = true;
                }
            }
            if (To == 43)
            {
                if (AllSlotsItems[From].Type == "Relic")
                {
                    res = true;
                }
            }
            if (To == 44)
            {
                if (AllSlotsItems[From].Type == "Relic")
                {
                    res = true;
                }
            }
        }

        return res;
    }

    /// <summary>
    /// Redraws every widget from the shared slots and then saves. Any change to the slots becomes
    /// visible and persistent only once this runs.
    /// </summary>
    public void Refresh()
    {
        Inventory.FormVidget();
        Campfire.FormVidget();
        Furnance.FormVidget();
        Storage.FormVidget();
        BuildV.FormVidget();
        EquipmentV.FormVidget();
        SharpenV.FormVidget();
        EnchantV.FormVidget();
        LibraryV.FormVidget();
        LootV.Refresh();
        SummonV.FormVidget();
        // The durability widget shows the equipped weapon in slot 40, or 666 for both values when
        // slot 40 holds anything else.
        if (AllSlotsItems[40].Type == "Weapon")
        {
            DurabilityV.Refresh(AllSlotsItems[40].DurabilityCurrent, AllSlotsItems[40].DurabilityMax);
        }
        else
        {
            DurabilityV.Refresh(666, 666);
        }

      
        // Because every redraw saves, frequent Refresh calls mean frequent PlayerPrefs writes.
        SaveToPrefs();

    }

    /// <summary>
    /// Resets each slot marked Empty to count 0, no name and the empty sprite, and clears its three
    /// flags. Type is left as Empty, and Description2, durability and weapon stats are not reset.
    /// </summary>
    public void CleanupEmptySlots()
    {
        for (int i = 0; i < AllSlotsItems.Length; i++)
        {
            if (AllSlotsItems[i].Type == "Empty")
            {
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description1 = "";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[0];
                AllSlotsItems[i].Quantity = 0;
            }
        }
    }

    /// <summary>
    /// Rebuilds each slot's derived fields from its name alone: Type, the refined, fuel and
    /// cookable flags, Description2, sprite and, for tools, DurabilityMax. A name not listed here
    /// keeps whatever fields it had. The checks are separate ifs, so for names matched twice the
    /// later block wins.
    /// </summary>
    public void StaticFieldsCleanup()
    {
        for (int i = 0; i < AllSlotsItems.Length; i++)
        {
            #region QuestItems

            // Relic1–Relic3 become Relics with the fuel flag set.
            if (AllSlotsItems[i].Description1 == "Relic1")
            {
                AllSlotsItems[i].Type = "Relic";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = true;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[90];
            }

            if (AllSlotsItems[i].Description1 == "Relic2")
            {
                AllSlotsItems[i].Type = "Relic";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = true;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[91];
            }
            if (AllSlotsItems[i].Description1 == "Relic3")
            {
                AllSlotsItems[i].Type = "Relic";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = true;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[92];
            }

            #endregion

            #region Resources
            // Each resource gets a fixed Description2. Wood is the only one with IsFuel, Ore the
            // only one with IsRefined, and Mushroom and Fish are marked cookable.
            if (AllSlotsItems[i].Description1 == "Wood")
            {
                AllSlotsItems[i].Type = "Resource";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = true;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "Strong and dry";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[2];
            }
            if (AllSlotsItems[i].Description1 == "Stone")
            {
                AllSlotsItems[i].Type = "Resource";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "Solid stone";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[3];
            }
            if (AllSlotsItems[i].Description1 == "Ore")
            {
                AllSlotsItems[i].Type = "Resource";
                AllSlotsItems[i].IsRefined = true;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "Iron ore";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[4];
            }
            if (AllSlotsItems[i].Description1 == "Iron")
            {
                AllSlotsItems[i].Type = "Resource";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "Useful resource";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[7];
            }
            if (AllSlotsItems[i].Description1 == "Magic Essence")
            {
                AllSlotsItems[i].Type = "Resource";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "Pure magic";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[30];
            }
            if (AllSlotsItems[i].Description1 == "Mushroom")
            {
                AllSlotsItems[i].Type = "Resource";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = true;
                AllSlotsItems[i].Description2 = "Do not eat raw";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[18];
            }
            if (AllSlotsItems[i].Description1 == "Fishbone")
            {
                AllSlotsItems[i].Type = "QuestItem";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "Strange ancient fish";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[80];
            }
            if (AllSlotsItems[i].Description1 == "Ember")
            {
                AllSlotsItems[i].Type = "QuestItem";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "Warm on touch";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[81];
            }
            if (AllSlotsItems[i].Description1 == "Booze")
            {
                AllSlotsItems[i].Type = "QuestItem";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "Deadly strong";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[82];
            }
            if (AllSlotsItems[i].Description1 == "Fish")
            {
                AllSlotsItems[i].Type = "Resource";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = true;
                AllSlotsItems[i].Description2 = "Still fresh";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[21];
            }
            if (AllSlotsItems[i].Description1 == "Coins")
            {
                AllSlotsItems[i].Type = "Resource";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "Probably gold";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[32];
            }
            if (AllSlotsItems[i].Description1 == "Nails")
            {
                AllSlotsItems[i].Type = "Resource";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "Useful stuff";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[23];
            }
            #endregion

            #region Healing
            // Healing items all get Description2 "2", which replaces any other value set before,
            // such as the "1" StaticInventoryWOServer gives Soup. Berries are the only cookable
            // healing item.
            if (AllSlotsItems[i].Description1 == "Berries")
            {
                AllSlotsItems[i].Type = "Healing";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = true;
                AllSlotsItems[i].Description2 = "2";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[17];
            }
            if (AllSlotsItems[i].Description1 == "Bananas")
            {
                AllSlotsItems[i].Type = "Healing";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "2";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[22];
            }
            if (AllSlotsItems[i].Description1 == "Soup")
            {
                AllSlotsItems[i].Type = "Healing";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "2";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[19];
            }
            if (AllSlotsItems[i].Description1 == "Jam")
            {
                AllSlotsItems[i].Type = "Healing";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "2";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[20];
            }
            #endregion

            #region Tools
            // Pipe is listed under tools but is given the QuestItem type, so it stacks and can be
            // split like other quest items.
            if (AllSlotsItems[i].Description1 == "Pipe")
            {
                AllSlotsItems[i].Type = "QuestItem";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "Old wooden pipe";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[66];
            }

            // Tools get DurabilityMax 10 on every cleanup, while DurabilityCurrent is left as it
            // was.
            if (AllSlotsItems[i].Description1 == "Stone Hatchet")
            {
                AllSlotsItems[i].Type = "Tool";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "Simple tool for chopping wood";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[10];
                AllSlotsItems[i].DurabilityMax = 10;
            }
            if (AllSlotsItems[i].Description1 == "Stone Picaxe")
            {
                AllSlotsItems[i].Type = "Tool";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "Simple tool for digging ore";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[11];
                AllSlotsItems[i].DurabilityMax = 10;
            }
            if (AllSlotsItems[i].Description1 == "Stone Knife")
            {
                AllSlotsItems[i].Type = "Tool";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "Simple tool for cutting herbs";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[12];
                AllSlotsItems[i].DurabilityMax = 10;
            }

            if (AllSlotsItems[i].Description1 == "Iron Hatchet")
            {
                AllSlotsItems[i].Type = "Tool";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "Iron tool for chopping wood";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[13];
                AllSlotsItems[i].DurabilityMax = 10;
            }
            if (AllSlotsItems[i].Description1 == "Iron Picaxe")
            {
                AllSlotsItems[i].Type = "Tool";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "Iron tool for digging ore";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[14];
                AllSlotsItems[i].DurabilityMax = 10;
            }
            if (AllSlotsItems[i].Description1 == "Iron Sicle")
            {
                AllSlotsItems[i].Type = "Tool";
                AllSlotsItems[i].IsRefined = false;
                AllSlotsItems[i].IsFuel = false;
                AllSlotsItems[i].IsCookable = false;
                AllSlotsItems[i].Description2 = "Iron tool for cutting herbs";
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[15];
                AllSlotsItems[i].DurabilityMax = 10;
            }
            #endregion

            #region Cleanup
            // These tool names already had the same sprite assigned in the Tools region above, so
            // these blocks assign it a second time.
            if (AllSlotsItems[i].Description1 == "Stone Hatchet")
            {

                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[10];
            }
            if (AllSlotsItems[i].Description1 == "Stone Picaxe")
            {
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[11];

            }
            if (AllSlotsItems[i].Description1 == "Stone Knife")
            {
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[12];
            }

            if (AllSlotsItems[i].Description1 == "Iron Hatchet")
            {
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[13];
            }
            if (AllSlotsItems[i].Description1 == "Iron Picaxe")
            {
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[14];
            }
            if (AllSlotsItems[i].Description1 == "Iron Sicle")
            {
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[15];
            }

            // Named relics and weapons here only get their sprite; their Type, stats and
            // Description2 come from the save or from whatever code created them.
            if (AllSlotsItems[i].Description1 == "Tambourine")
            {
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[91];
            }
            if (AllSlotsItems[i].Description1 == "Collar")
            {
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[92];
            }
            if (AllSlotsItems[i].Description1 == "Horseshoe")
            {
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[90];
            }

            if (AllSlotsItems[i].Description1 == "Club")
            {
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[44];
            }

            if (AllSlotsItems[i].Description1 == "Sharp Club")
            {
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[43];
            }

            if (AllSlotsItems[i].Description1 == "Battle Axe")
            {
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[46];
            }

            if (AllSlotsItems[i].Description1 == "Sword")
            {
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[51];
            }

            if (AllSlotsItems[i].Description1 == "Sabre")
            {
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[50];
            }

            if (AllSlotsItems[i].Description1 == "Iron Mace")
            {
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[41];
            }

            if (AllSlotsItems[i].Description1 == "Katana")
            {
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[49];
            }

            if (AllSlotsItems[i].Description1 == "Soul Sword")
            {
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[47];
            }

            if (AllSlotsItems[i].Description1 == "Carrot Sword")
            {
                AllSlotsItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[48];
            }

            #endregion
        }
    }


}
