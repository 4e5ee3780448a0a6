/*
 * Gives each supported scene one array of 100 loot slots, grouped into crates of five, and keeps
 * that array in PlayerPrefs. Start fills every slot as an Empty item. It then checks the scene's
 * saved flag: a scene with no flag rolls fresh loot through FormLoot and the Add helpers, then
 * stores it with SaveLoot, while a scene with a flag reads its stored slots back with
 * LoadSavedLoot. OpenLootCrate hands one crate's five items to AllSlots, empties the crate and
 * saves. CloseLootCrate takes the five items back from AllSlots and saves again.
 */
using UnityEngine;

public class LootController : MonoBehaviour {

    /// <summary>
    /// Slot i belongs to crate i / 5 at position i % 5, so crate 3 holds indices 15 to 19. Start
    /// replaces whatever the Inspector assigned with a fresh array of 100, and SaveLoot's fixed
    /// loop bound of 100 depends on that size.
    /// </summary>
    public ItemClass[] AllLootItems;
    /// <summary>
    /// Shares item objects with this controller through AllSlotsItems indices 100 and 250 to 253.
    /// It must be assigned before OpenLootCrate or CloseLootCrate is called.
    /// </summary>
    public AllSlotsData AllSlots;
    private string CurrentScene;
    /// <summary>
    /// Empty for the Beach and the scene name otherwise, so both the flag key and the slot keys
    /// pick up that prefix. For example, slot 4's type is stored under "Loot_Type4" on the Beach
    /// and under "IslandALoot_Type4" on IslandA.
    /// </summary>
    private string IslandKey;
    
    /// <summary>
    /// Runs once when the component starts, so the array exists and holds either rolled or loaded
    /// loot before any crate call. The SpritesAndTitles component must sit on this same GameObject,
    /// or the sprite lookup fails.
    /// </summary>
    void Start() {

        // Every slot needs its own ItemClass object, because the Add helpers and the load loops
        // write into existing objects rather than creating them.
        this.AllLootItems = new ItemClass[100];
        for (var i = 0; i < AllLootItems.Length; i++) {
            this.AllLootItems[i] = new ItemClass();
        }

        // Sets the baseline for all 100 slots: an index that FormLoot never touches stays "Empty"
        // with ItemSprites[0].
        for (var i = 0; i < AllLootItems.Length; i++) {
            this.AllLootItems[i].Type = "Empty";
            this.AllLootItems[i].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[0];
        }

        // Read once here. CheckIfSavedLoot, FormLoot and IslandKey depend on this value, while
        // LoadSavedLoot and SaveLoot query the active scene again on each call.
        CurrentScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        // The Beach keeps the plain LastSavedLoot flag and Loot_ keys; each island adds its name.
        IslandKey = CurrentScene == "Beach" ? "" : CurrentScene;

        // A true result means no flag is stored yet, so loot is rolled and saved. A scene not
        // named in CheckIfSavedLoot also returns true, but FormLoot and SaveLoot match none of its
        // branches, so all slots stay Empty and nothing is written.
        if (CheckIfSavedLoot()) {
            FormLoot(CurrentScene);
        }
        else {
            // Runs only when the scene's flag was found, so the slot keys are expected to exist.
            // Any key that is missing reads back as PlayerPrefs' default, which is an empty string
            // or 0.
            LoadSavedLoot();
        }
    }

    /// <summary>
    /// Returns true when the scene has no saved loot, and also for any scene not listed here.
    /// Beach, IslandA and IslandB each have their own LastSavedLoot flag. PlayerPrefs returns an
    /// empty string for a missing key, which counts as unsaved.
    /// </summary>
    private bool CheckIfSavedLoot() {

        // Starts from true, and only a matching scene with its flag present turns the result to
        // false. Every unlisted scene therefore keeps true.
        var answer = true;

        if (CurrentScene == "Beach" || CurrentScene == "IslandA" || CurrentScene == "IslandB") {
            if (PlayerPrefs.GetString("LastSavedLoot" + IslandKey) != "") {
                answer = false;
            }
        }

        // Darkwood and Darkwood2 compare their flags against the exact text "True". The three
        // islands only need a non-empty value.
        if (CurrentScene == "Darkwood") {
            if (PlayerPrefs.GetString("IsDarkwoodSaved") == "True") {
                answer = false;
            }
        }

        if (CurrentScene == "Darkwood2") {
            if (PlayerPrefs.GetString("IsRuinsSaved") == "True") {
                answer = false;
            }
        }

        return answer;
    }

    /// <summary>
    /// Takes the scene name as a parameter but still uses the IslandKey field for the flag key, so
    /// it expects Start to have set IslandKey first.
    /// </summary>
    private void FormLoot(string Scene) {

        // Only the Beach and the two islands set their own flag here; Darkwood and the Ruins set
        // theirs below.
        if (Scene == "Beach" || Scene == "IslandA" || Scene == "IslandB") {
            PlayerPrefs.SetString("LastSavedLoot" + IslandKey, "True");
        }

        // Beach loot is fixed by slot, and only the quantities are random. Unity's integer
        // Random.Range never returns its upper bound, so Range(5, 7) gives 5 or 6 and Range(1, 2)
        // always gives 1.
        if (Scene == "Beach") {
            this.AllLootItems[0].Type = "Resource";
            this.AllLootItems[0].Description1 = "Wood";
            this.AllLootItems[0].Quantity = UnityEngine.Random.Range(5, 7);

            this.AllLootItems[1].Type = "Resource";
            this.AllLootItems[1].Description1 = "Iron";
            this.AllLootItems[1].Quantity = UnityEngine.Random.Range(1, 2);

            this.AllLootItems[2].Type = "QuestItem";
            this.AllLootItems[2].Description1 = "Pipe";
            this.AllLootItems[2].Quantity = 1;

            this.AllLootItems[5].Type = "Resource";
            this.AllLootItems[5].Description1 = "Wood";
            this.AllLootItems[5].Quantity = UnityEngine.Random.Range(8, 10);

            this.AllLootItems[10].Type = "Resource";
            this.AllLootItems[10].Description1 = "Stone";
            // Range(10, 15) gives 10 to 14 Stone.
            this.AllLootItems[10].Quantity = UnityEngine.Random.Range(10, 15);

            this.AllLootItems[15].Type = "Resource";
            this.AllLootItems[15].Description1 = "Wood";
            this.AllLootItems[15].Quantity = UnityEngine.Random.Range(5, 7);

            this.AllLootItems[20].Type = "Resource";
            this.AllLootItems[20].Description1 = "Bananas";
            this.AllLootItems[20].Quantity = UnityEngine.Random.Range(5, 7);
        }

        // TWO ISLANDS

        if (Scene == "IslandA") {
            // IslandA fills positions 0 of crates 0 to 3. Crates 2 and 3 get one roll each from
            // the low-level table.
            this.AllLootItems[0].Type = "Resource";
            this.AllLootItems[0].Description1 = "Mushroom";
            this.AllLootItems[0].Quantity = UnityEngine.Random.Range(3, 6);

            this.AllLootItems[5].Type = "Resource";
            this.AllLootItems[5].Description1 = "Wood";
            this.AllLootItems[5].Quantity = UnityEngine.Random.Range(6, 10);

            // Each AddLowLevelRes call rolls independently, so the two slots can end up with the
            // same item.
            this.AddLowLevelRes(10);
            this.AddLowLevelRes(15);
        }

        if (Scene == "IslandB") {
            // IslandB gives exactly 5 Stone in crates 0 and 1, then one low-level roll each in
            // crates 3, 4 and 5 (indices 15, 20 and 25).
            this.AllLootItems[0].Type = "Resource";
            this.AllLootItems[0].Description1 = "Stone";
            this.AllLootItems[0].Quantity = 5;

            this.AllLootItems[5].Type = "Resource";
            this.AllLootItems[5].Description1 = "Stone";
            this.AllLootItems[5].Quantity = 5;

            this.AddLowLevelRes(15);
            this.AddLowLevelRes(20);
            this.AddLowLevelRes(25);
        }

        // DARKWOOD

        if (Scene == "Darkwood") {
            // Storing this flag makes the next visit to Darkwood load the saved slots instead of
            // rolling new ones.
            PlayerPrefs.SetString("IsDarkwoodSaved", "True");

            // Crates 0 to 4 each get mid-level rolls in positions 0, 1 and 2. Position 3 is left
            // for AddRandomRelic and position 4 stays Empty.
            this.AddMidLevelRes(0);
            this.AddMidLevelRes(1);
            this.AddMidLevelRes(2);

            this.AddMidLevelRes(5);
            this.AddMidLevelRes(6);
            this.AddMidLevelRes(7);

            this.AddMidLevelRes(10);
            this.AddMidLevelRes(11);
            this.AddMidLevelRes(12);

            this.AddMidLevelRes(15);
            this.AddMidLevelRes(16);
            this.AddMidLevelRes(17);

            this.AddMidLevelRes(20);
            this.AddMidLevelRes(21);
            this.AddMidLevelRes(22);

            // Crates 5 to 12 (indices 25 to 61) each get two low-level rolls in positions 0 and 1.
            this.AddLowLevelRes(25);
            this.AddLowLevelRes(26);

            this.AddLowLevelRes(30);
            this.AddLowLevelRes(31);

            this.AddLowLevelRes(35);
            this.AddLowLevelRes(36);

            this.AddLowLevelRes(40);
            this.AddLowLevelRes(41);

            this.AddLowLevelRes(45);
            this.AddLowLevelRes(46);

            this.AddLowLevelRes(50);
            this.AddLowLevelRes(51);

            this.AddLowLevelRes(55);
            this.AddLowLevelRes(56);

            this.AddLowLevelRes(60);
            this.AddLowLevelRes(61);

            // Runs after the mid-level rolls, and they never write position 3, so the relic always
            // lands in a slot that is still Empty. That slot is one of indices 3, 8, 13, 18 or 23.
            this.AddRandomRelic();
        }

        // RUINS

        if (Scene == "Darkwood2") {
            PlayerPrefs.SetString("IsRuinsSaved", "True");

            // Each of crates 0 to 4 in the Ruins gets two high-level rolls in positions 0 and 1
            // and six Magic Essence in position 2.
            this.AddHighLevelRes(0);
            this.AddHighLevelRes(1);
            this.AddEssence(2);

            this.AddHighLevelRes(5);
            this.AddHighLevelRes(6);
            this.AddEssence(7);

            this.AddHighLevelRes(10);
            this.AddHighLevelRes(11);
            this.AddEssence(12);

            this.AddHighLevelRes(15);
            this.AddHighLevelRes(16);
            this.AddEssence(17);

            this.AddHighLevelRes(20);
            this.AddHighLevelRes(21);
            this.AddEssence(22);
        }

        // Saves for every scene handled above, so after the first roll the saved slots and the
        // scene's flag are both in place.
        SaveLoot();
    }

    /// <summary>
    /// Fills all 14 saved fields of every slot from the scene's key prefix. ItemSprite is not one
    /// of the stored fields, so each slot keeps the sprite Start gave it, ItemSprites[0], even when
    /// it loads a weapon or a relic.
    /// </summary>
    private void LoadSavedLoot() {

        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Beach" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "IslandA" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "IslandB") {
            // Beach and both islands read the Loot_ keys, each island under its own name.
            for (var i = 0; i < this.AllLootItems.Length; i++) {
                // Keys join the island prefix, the field name and the index. For IslandB, slot
                // 12's quantity is read from "IslandBLoot_Quantity12".
                this.AllLootItems[i].Type = PlayerPrefs.GetString(IslandKey + "Loot_Type" + i.ToString());
                this.AllLootItems[i].Quantity = PlayerPrefs.GetInt(IslandKey + "Loot_Quantity" + i.ToString());
                this.AllLootItems[i].Description1 = PlayerPrefs.GetString(IslandKey + "Loot_Description1_" + i.ToString());
                this.AllLootItems[i].Description2 = PlayerPrefs.GetString(IslandKey + "Loot_Description2_" + i.ToString());
                this.AllLootItems[i].DurabilityCurrent = PlayerPrefs.GetFloat(IslandKey + "Loot_DurabilityCurrent" + i.ToString());
                this.AllLootItems[i].DurabilityMax = PlayerPrefs.GetFloat(IslandKey + "Loot_DurabilityMax" + i.ToString());
                // SaveLoot writes these eight weapon-stat keys only for "Weapon" slots. For any
                // other slot they read back whatever the key holds, or 0 if it was never written.
                this.AllLootItems[i].SimpleMin = PlayerPrefs.GetInt(IslandKey + "Loot_SimpleMin" + i.ToString());
                this.AllLootItems[i].SimpleMax = PlayerPrefs.GetInt(IslandKey + "Loot_SimpleMax" + i.ToString());
                this.AllLootItems[i].GoodChance = PlayerPrefs.GetInt(IslandKey + "Loot_GoodChance" + i.ToString());
                this.AllLootItems[i].GoodMin = PlayerPrefs.GetInt(IslandKey + "Loot_GoodMin" + i.ToString());
                this.AllLootItems[i].GoodMax = PlayerPrefs.GetInt(IslandKey + "Loot_GoodMax" + i.ToString());
                this.AllLootItems[i].PerfectChance = PlayerPrefs.GetInt(IslandKey + "Loot_PerfectChance" + i.ToString());
                this.AllLootItems[i].PerfectMin = PlayerPrefs.GetInt(IslandKey + "Loot_PerfectMin" + i.ToString());
                this.AllLootItems[i].PerfectMax = PlayerPrefs.GetInt(IslandKey + "Loot_PerfectMax" + i.ToString());
            }
        }

        // Darkwood keys use the fixed prefix "Darkwood_" and ignore IslandKey.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Darkwood") {
            for (var i = 0; i < this.AllLootItems.Length; i++) {
                this.AllLootItems[i].Type = PlayerPrefs.GetString("Darkwood_Type" + i.ToString());
                this.AllLootItems[i].Quantity = PlayerPrefs.GetInt("Darkwood_Quantity" + i.ToString());
                this.AllLootItems[i].Description1 = PlayerPrefs.GetString("Darkwood_Description1_" + i.ToString());
                this.AllLootItems[i].Description2 = PlayerPrefs.GetString("Darkwood_Description2_" + i.ToString());
                this.AllLootItems[i].DurabilityCurrent = PlayerPrefs.GetFloat("Darkwood_DurabilityCurrent" + i.ToString());
                this.AllLootItems[i].DurabilityMax = PlayerPrefs.GetFloat("Darkwood_DurabilityMax" + i.ToString());
                this.AllLootItems[i].SimpleMin = PlayerPrefs.GetInt("Darkwood_SimpleMin" + i.ToString());
                this.AllLootItems[i].SimpleMax = PlayerPrefs.GetInt("Darkwood_SimpleMax" + i.ToString());
                this.AllLootItems[i].GoodChance = PlayerPrefs.GetInt("Darkwood_GoodChance" + i.ToString());
                this.AllLootItems[i].GoodMin = PlayerPrefs.GetInt("Darkwood_GoodMin" + i.ToString());
                this.AllLootItems[i].GoodMax = PlayerPrefs.GetInt("Darkwood_GoodMax" + i.ToString());
                this.AllLootItems[i].PerfectChance = PlayerPrefs.GetInt("Darkwood_PerfectChance" + i.ToString());
                this.AllLootItems[i].PerfectMin = PlayerPrefs.GetInt("Darkwood_PerfectMin" + i.ToString());
                this.AllLootItems[i].PerfectMax = PlayerPrefs.GetInt("Darkwood_PerfectMax" + i.ToString());
            }
        }

        // The scene named Darkwood2 stores its keys under the prefix "Ruins_", which matches
        // SaveLoot and the IsRuinsSaved flag.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Darkwood2") {
            for (var i = 0; i < this.AllLootItems.Length; i++) {
                this.AllLootItems[i].Type = PlayerPrefs.GetString("Ruins_Type" + i.ToString());
                this.AllLootItems[i].Quantity = PlayerPrefs.GetInt("Ruins_Quantity" + i.ToString());
                this.AllLootItems[i].Description1 = PlayerPrefs.GetString("Ruins_Description1_" + i.ToString());
                this.AllLootItems[i].Description2 = PlayerPrefs.GetString("Ruins_Description2_" + i.ToString());
                this.AllLootItems[i].DurabilityCurrent = PlayerPrefs.GetFloat("Ruins_DurabilityCurrent" + i.ToString());
                this.AllLootItems[i].DurabilityMax = PlayerPrefs.GetFloat("Ruins_DurabilityMax" + i.ToString());
                this.AllLootItems[i].SimpleMin = PlayerPrefs.GetInt("Ruins_SimpleMin" + i.ToString());
                this.AllLootItems[i].SimpleMax = PlayerPrefs.GetInt("Ruins_SimpleMax" + i.ToString());
                this.AllLootItems[i].GoodChance = PlayerPrefs.GetInt("Ruins_GoodChance" + i.ToString());
                this.AllLootItems[i].GoodMin = PlayerPrefs.GetInt("Ruins_GoodMin" + i.ToString());
                this.AllLootItems[i].GoodMax = PlayerPrefs.GetInt("Ruins_GoodMax" + i.ToString());
                this.AllLootItems[i].PerfectChance = PlayerPrefs.GetInt("Ruins_PerfectChance" + i.ToString());
                this.AllLootItems[i].PerfectMin = PlayerPrefs.GetInt("Ruins_PerfectMin" + i.ToString());
                this.AllLootItems[i].PerfectMax = PlayerPrefs.GetInt("Ruins_PerfectMax" + i.ToString());
            }
        }
    }

    /// <summary>
    /// Sets the type, name and a fixed quantity of 6. Every other field, including the sprite,
    /// keeps its earlier value.
    /// </summary>
    public void AddEssence(int Slot) {
        this.AllLootItems[Slot].Type = "Resource";
        this.AllLootItems[Slot].Description1 = "Magic Essence";
        this.AllLootItems[Slot].Quantity = 6;
    }

    /// <summary>
    /// Fills one slot from a single roll. Only the fields named in the matching branch are
    /// overwritten, so the rest keep their earlier values.
    /// </summary>
    public void AddLowLevelRes(int Slot) {

        // Gives 0 to 69, and the ranges below cover it exactly once. Each of the six resources
        // takes 10 of the 70 values, and each of the three tools and two weapons takes 2.
        var value = UnityEngine.Random.Range(0, 70);

        /// fish
        if (value >= 0 && value < 10) {
            this.AllLootItems[Slot].Type = "Resource";
            this.AllLootItems[Slot].Description1 = "Fish";
            // Range(2, 3) always gives 2.
            this.AllLootItems[Slot].Quantity = UnityEngine.Random.Range(2, 3);
        }

        /// bananas
        if (value >= 10 && value < 20) {
            this.AllLootItems[Slot].Type = "Healing";
            this.AllLootItems[Slot].Description1 = "Bananas";
            // Bananas are typed "Healing" here, while the Beach in FormLoot types them "Resource".
            this.AllLootItems[Slot].Quantity = UnityEngine.Random.Range(1, 2);
        }

        /// wood
        if (value >= 20 && value < 30) {
            this.AllLootItems[Slot].Type = "Resource";
            this.AllLootItems[Slot].Description1 = "Wood";
            this.AllLootItems[Slot].Quantity = UnityEngine.Random.Range(2, 4);
        }

        /// stone
        if (value >= 30 && value < 40) {
            this.AllLootItems[Slot].Type = "Resource";
            this.AllLootItems[Slot].Description1 = "Stone";
            this.AllLootItems[Slot].Quantity = UnityEngine.Random.Range(2, 4);
        }

        /// iron
        if (value >= 40 && value < 50) {
            this.AllLootItems[Slot].Type = "Resource";
            this.AllLootItems[Slot].Description1 = "Iron";
            this.AllLootItems[Slot].Quantity = UnityEngine.Random.Range(1, 2);
        }

        /// coins
        if (value >= 50 && value < 60) {
            this.AllLootItems[Slot].Type = "Resource";
            this.AllLootItems[Slot].Description1 = "Coins";
            this.AllLootItems[Slot].Quantity = UnityEngine.Random.Range(2, 4);
        }

        /// STONE KNIFE
        if (value >= 60 && value < 62) {
            // Tools set DurabilityCurrent to 10 and leave DurabilityMax and the sprite unchanged.
            this.AllLootItems[Slot].Type = "Tool";
            this.AllLootItems[Slot].Description1 = "Stone Knife";
            this.AllLootItems[Slot].Quantity = 1;
            this.AllLootItems[Slot].DurabilityCurrent = 10;
        }

        /// STONE PICAXE
        if (value >= 62 && value < 64) {
            this.AllLootItems[Slot].Type = "Tool";
            this.AllLootItems[Slot].Description1 = "Stone Picaxe";
            this.AllLootItems[Slot].Quantity = 1;
            this.AllLootItems[Slot].DurabilityCurrent = 10;
        }

        /// STONE HATCHET
        if (value >= 64 && value < 66) {
            this.AllLootItems[Slot].Type = "Tool";
            this.AllLootItems[Slot].Description1 = "Stone Hatchet";
            this.AllLootItems[Slot].Quantity = 1;
            this.AllLootItems[Slot].DurabilityCurrent = 10;
        }

        // Weapons set their full stat block and their own sprite. For the Club, GoodChance is 70,
        // PerfectChance is 90 and damage ranges from 2 to 7.
        if (value >= 66 && value < 68) {
            this.AllLootItems[Slot].Description1 = "Club";
            this.AllLootItems[Slot].Quantity = 1;
            this.AllLootItems[Slot].Type = "Weapon";
            this.AllLootItems[Slot].DurabilityCurrent = 100;
            this.AllLootItems[Slot].DurabilityMax = 100;
            this.AllLootItems[Slot].GoodChance = 70;
            this.AllLootItems[Slot].PerfectChance = 90;
            this.AllLootItems[Slot].SimpleMin = 2;
            this.AllLootItems[Slot].SimpleMax = 2;
            this.AllLootItems[Slot].GoodMin = 3;
            this.AllLootItems[Slot].GoodMax = 4;
            this.AllLootItems[Slot].PerfectMin = 5;
            this.AllLootItems[Slot].PerfectMax = 7;
            this.AllLootItems[Slot].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[44];
        }

        if (value >= 68 && value < 70) {
            this.AllLootItems[Slot].Description1 = "Sharp Club";
            this.AllLootItems[Slot].Quantity = 1;
            this.AllLootItems[Slot].Type = "Weapon";
            this.AllLootItems[Slot].DurabilityCurrent = 360;
            this.AllLootItems[Slot].DurabilityMax = 360;
            this.AllLootItems[Slot].GoodChance = 70;
            this.AllLootItems[Slot].PerfectChance = 90;
            this.AllLootItems[Slot].SimpleMin = 2;
            this.AllLootItems[Slot].SimpleMax = 3;
            this.AllLootItems[Slot].GoodMin = 3;
            this.AllLootItems[Slot].GoodMax = 5;
            this.AllLootItems[Slot].PerfectMin = 5;
            this.AllLootItems[Slot].PerfectMax = 8;
            this.AllLootItems[Slot].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[43];
        }
    }

    /// <summary>
    /// Works like AddLowLevelRes, but with larger quantities and iron tools.
    /// </summary>
    public void AddMidLevelRes(int Slot) {

        // The lower bound of 6 makes the roll 6 to 69, which is 64 values. The essence branch
        // therefore matches only 6 to 9, a chance of 4 in 64, while each 10-wide band below 60 has
        // 10 in 64.
        var value = UnityEngine.Random.Range(6, 70);

        /// essence
        if (value >= 0 && value < 10) {
            this.AllLootItems[Slot].Type = "Resource";
            this.AllLootItems[Slot].Description1 = "Magic Essence";
            // Mid-level essence gives a quantity of 1, while AddEssence gives 6.
            this.AllLootItems[Slot].Quantity = 1;
        }

        /// bananas
        if (value >= 10 && value < 20) {
            this.AllLootItems[Slot].Type = "Healing";
            this.AllLootItems[Slot].Description1 = "Bananas";
            // Range(2, 5) gives 2 to 4. The wood and ore bands give 10 to 19, and iron gives 3 to
            // 5.
            this.AllLootItems[Slot].Quantity = UnityEngine.Random.Range(2, 5);
        }

        /// wood
        if (value >= 20 && value < 30) {
            this.AllLootItems[Slot].Type = "Resource";
            this.AllLootItems[Slot].Description1 = "Wood";
            this.AllLootItems[Slot].Quantity = UnityEngine.Random.Range(10, 20);
        }

        /// ore
        if (value >= 30 && value < 40) {
            this.AllLootItems[Slot].Type = "Resource";
            this.AllLootItems[Slot].Description1 = "Ore";
            this.AllLootItems[Slot].Quantity = UnityEngine.Random.Range(10, 20);
        }

        /// iron
        if (value >= 40 && value < 50) {
            this.AllLootItems[Slot].Type = "Resource";
            this.AllLootItems[Slot].Description1 = "Iron";
            this.AllLootItems[Slot].Quantity = UnityEngine.Random.Range(3, 6);
        }

        /// coins
        if (value >= 50 && value < 60) {
            this.AllLootItems[Slot].Type = "Resource";
            this.AllLootItems[Slot].Description1 = "Coins";
            // Range(8, 21) gives 8 to 20 coins.
            this.AllLootItems[Slot].Quantity = UnityEngine.Random.Range(8, 21);
        }

        /// SICLE
        if (value >= 60 && value < 63) {
            // The three tool bands are 3, 3 and 4 values wide (60 to 62, 63 to 65 and 66 to 69),
            // so the Hatchet is slightly more likely than the other two.
            this.AllLootItems[Slot].Type = "Tool";
            this.AllLootItems[Slot].Description1 = "Iron Sicle";
            this.AllLootItems[Slot].Quantity = 1;
            this.AllLootItems[Slot].DurabilityCurrent = 10;
        }

        /// PICAXE
        if (value >= 63 && value < 66) {
            this.AllLootItems[Slot].Type = "Tool";
            this.AllLootItems[Slot].Description1 = "Iron Picaxe";
            this.AllLootItems[Slot].Quantity = 1;
            this.AllLootItems[Slot].DurabilityCurrent = 10;
        }

        /// HATCHET
        if (value >= 66 && value < 70) {
            this.AllLootItems[Slot].Type = "Tool";
            this.AllLootItems[Slot].Description1 = "Iron Hatchet";
            this.AllLootItems[Slot].Quantity = 1;
            this.AllLootItems[Slot].DurabilityCurrent = 10;
        }
    }

    /// <summary>
    /// Picks one of three relics and one of crates 0 to 4 independently. The relic goes to index
    /// crate*5+3; for example, crate 2 gives index 13, the fourth slot of crate 2. Quantity
    /// is not set here.
    /// </summary>
    public void AddRandomRelic() {

        // Both rolls are independent. Value gives 0, 1 or 2 and picks the relic, and crate gives 0
        // to 4. Each relic sets its own sprite and sets Description2 to "1".
        var value = UnityEngine.Random.Range(0, 3);

        var crate = UnityEngine.Random.Range(0, 5);

        if (value >= 0 && value < 1) {
            this.AllLootItems[(crate * 5) + 3].Type = "Relic";
            this.AllLootItems[(crate * 5) + 3].Description1 = "Tambourine";
            this.AllLootItems[(crate * 5) + 3].Description2 = "1";
            this.AllLootItems[(crate * 5) + 3].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[91];
        }

        if (value >= 1 && value < 2) {
            this.AllLootItems[(crate * 5) + 3].Type = "Relic";
            this.AllLootItems[(crate * 5) + 3].Description1 = "Horseshoe";
            this.AllLootItems[(crate * 5) + 3].Description2 = "1";
            this.AllLootItems[(crate * 5) + 3].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[90];
        }

        if (value >= 2 && value < 3) {
            this.AllLootItems[(crate * 5) + 3].Type = "Relic";
            this.AllLootItems[(crate * 5) + 3].Description1 = "Collar";
            this.AllLootItems[(crate * 5) + 3].Description2 = "1";
            this.AllLootItems[(crate * 5) + 3].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[92];
        }
    }

    /// <summary>
    /// Writes all 100 slots under a key prefix chosen by the active scene: Darkwood_, Ruins_ for
    /// Darkwood2 (the Ruins), or Loot_ for the three islands, after the name of IslandA or
    /// IslandB. Any other scene name writes nothing.
    /// </summary>
    private void SaveLoot() {

        // Each scene branch writes the same 14 fields under its own prefix. A slot that is not a
        // weapon writes only the first six of them.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Darkwood") {
            for (var i = 0; i < 100; i++) {
                PlayerPrefs.SetString("Darkwood_Type" + i.ToString(), this.AllLootItems[i].Type);
                PlayerPrefs.SetInt("Darkwood_Quantity" + i.ToString(), this.AllLootItems[i].Quantity);
                PlayerPrefs.SetString("Darkwood_Description1_" + i.ToString(), this.AllLootItems[i].Description1);
                PlayerPrefs.SetString("Darkwood_Description2_" + i.ToString(), this.AllLootItems[i].Description2);
                PlayerPrefs.SetFloat("Darkwood_DurabilityCurrent" + i.ToString(), this.AllLootItems[i].DurabilityCurrent);
                PlayerPrefs.SetFloat("Darkwood_DurabilityMax" + i.ToString(), this.AllLootItems[i].DurabilityMax);

                // Weapon stats are written only when the slot's type is exactly "Weapon". The
                // rolled weapons set all eight of these fields, and other items do not use them.
                if (this.AllLootItems[i].Type == "Weapon") {
                    PlayerPrefs.SetInt("Darkwood_SimpleMin" + i.ToString(), this.AllLootItems[i].SimpleMin);
                    PlayerPrefs.SetInt("Darkwood_SimpleMax" + i.ToString(), this.AllLootItems[i].SimpleMax);
                    PlayerPrefs.SetInt("Darkwood_GoodChance" + i.ToString(), this.AllLootItems[i].GoodChance);
                    PlayerPrefs.SetInt("Darkwood_GoodMin" + i.ToString(), this.AllLootItems[i].GoodMin);
                    PlayerPrefs.SetInt("Darkwood_GoodMax" + i.ToString(), this.AllLootItems[i].GoodMax);
                    PlayerPrefs.SetInt("Darkwood_PerfectChance" + i.ToString(), this.AllLootItems[i].PerfectChance);
                    PlayerPrefs.SetInt("Darkwood_PerfectMin" + i.ToString(), this.AllLootItems[i].PerfectMin);
                    PlayerPrefs.SetInt("Darkwood_PerfectMax" + i.ToString(), this.AllLootItems[i].PerfectMax);
                }
            }
        }

        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Darkwood2") {
            for (var i = 0; i < 100; i++) {
                PlayerPrefs.SetString("Ruins_Type" + i.ToString(), this.AllLootItems[i].Type);
                PlayerPrefs.SetInt("Ruins_Quantity" + i.ToString(), this.AllLootItems[i].Quantity);
                PlayerPrefs.SetString("Ruins_Description1_" + i.ToString(), this.AllLootItems[i].Description1);
                PlayerPrefs.SetString("Ruins_Description2_" + i.ToString(), this.AllLootItems[i].Description2);
                PlayerPrefs.SetFloat("Ruins_DurabilityCurrent" + i.ToString(), this.AllLootItems[i].DurabilityCurrent);
                PlayerPrefs.SetFloat("Ruins_DurabilityMax" + i.ToString(), this.AllLootItems[i].DurabilityMax);

                if (this.AllLootItems[i].Type == "Weapon") {
                    PlayerPrefs.SetInt("Ruins_SimpleMin" + i.ToString(), this.AllLootItems[i].SimpleMin);
                    PlayerPrefs.SetInt("Ruins_SimpleMax" + i.ToString(), this.AllLootItems[i].SimpleMax);
                    PlayerPrefs.SetInt("Ruins_GoodChance" + i.ToString(), this.AllLootItems[i].GoodChance);
                    PlayerPrefs.SetInt("Ruins_GoodMin" + i.ToString(), this.AllLootItems[i].GoodMin);
                    PlayerPrefs.SetInt("Ruins_GoodMax" + i.ToString(), this.AllLootItems[i].GoodMax);
                    PlayerPrefs.SetInt("Ruins_PerfectChance" + i.ToString(), this.AllLootItems[i].PerfectChance);
                    PlayerPrefs.SetInt("Ruins_PerfectMin" + i.ToString(), this.AllLootItems[i].PerfectMin);
                    PlayerPrefs.SetInt("Ruins_PerfectMax" + i.ToString(), this.AllLootItems[i].PerfectMax);
                }
            }
        }

        // The Beach writes with an empty IslandKey, so the Beach and both islands share one loop
        // while keeping separate keys.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Beach" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "IslandA" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "IslandB") {
            for (var i = 0; i < 100; i++) {
                PlayerPrefs.SetString(IslandKey + "Loot_Type" + i.ToString(), this.AllLootItems[i].Type);
                PlayerPrefs.SetInt(IslandKey + "Loot_Quantity" + i.ToString(), this.AllLootItems[i].Quantity);
                PlayerPrefs.SetString(IslandKey + "Loot_Description1_" + i.ToString(), this.AllLootItems[i].Description1);
                PlayerPrefs.SetString(IslandKey + "Loot_Description2_" + i.ToString(), this.AllLootItems[i].Description2);
                PlayerPrefs.SetFloat(IslandKey + "Loot_DurabilityCurrent" + i.ToString(), this.AllLootItems[i].DurabilityCurrent);
                PlayerPrefs.SetFloat(IslandKey + "Loot_DurabilityMax" + i.ToString(), this.AllLootItems[i].DurabilityMax);

                if (this.AllLootItems[i].Type == "Weapon") {
                    PlayerPrefs.SetInt(IslandKey + "Loot_SimpleMin" + i.ToString(), this.AllLootItems[i].SimpleMin);
                    PlayerPrefs.SetInt(IslandKey + "Loot_SimpleMax" + i.ToString(), this.AllLootItems[i].SimpleMax);
                    PlayerPrefs.SetInt(IslandKey + "Loot_GoodChance" + i.ToString(), this.AllLootItems[i].GoodChance);
                    PlayerPrefs.SetInt(IslandKey + "Loot_GoodMin" + i.ToString(), this.AllLootItems[i].GoodMin);
                    PlayerPrefs.SetInt(IslandKey + "Loot_GoodMax" + i.ToString(), this.AllLootItems[i].GoodMax);
                    PlayerPrefs.SetInt(IslandKey + "Loot_PerfectChance" + i.ToString(), this.AllLootItems[i].PerfectChance);
                    PlayerPrefs.SetInt(IslandKey + "Loot_PerfectMin" + i.ToString(), this.AllLootItems[i].PerfectMin);
                    PlayerPrefs.SetInt(IslandKey + "Loot_PerfectMax" + i.ToString(), this.AllLootItems[i].PerfectMax);
                }
            }
        }
    }

    /// <summary>
    /// Gives one roll from a table of 33 values, which mostly produces quest items and rarely a
    /// weapon.
    /// </summary>
    public void AddHighLevelRes(int Slot) {

        // Gives 0 to 32. Fishbone, Ember and Booze each take 10 values, and Sabre, Katana and Iron
        // Mace each take one, a 1 in 33 chance.
        var value = UnityEngine.Random.Range(0, 33);

        /// fishbone
        if (value >= 0 && value < 10) {
            this.AllLootItems[Slot].Type = "QuestItem";
            this.AllLootItems[Slot].Description1 = "Fishbone";
            // Range(2, 5) gives 2 to 4 Fishbone. Ember and Booze use Range(2, 3), which always
            // gives 2.
            this.AllLootItems[Slot].Quantity = UnityEngine.Random.Range(2, 5);
        }

        /// ember
        if (value >= 10 && value < 20) {
            this.AllLootItems[Slot].Type = "QuestItem";
            this.AllLootItems[Slot].Description1 = "Ember";
            this.AllLootItems[Slot].Quantity = UnityEngine.Random.Range(2, 3);
        }

        /// booze
        if (value >= 20 && value < 30) {
            this.AllLootItems[Slot].Type = "QuestItem";
            this.AllLootItems[Slot].Description1 = "Booze";
            this.AllLootItems[Slot].Quantity = UnityEngine.Random.Range(2, 3);
        }

        /// sabre
        if (value >= 30 && value < 31) {
            // Each high-level weapon starts with 100 of its 600 maximum durability.
            this.AllLootItems[Slot].Type = "Weapon";
            this.AllLootItems[Slot].Description1 = "Sabre";
            this.AllLootItems[Slot].DurabilityCurrent = 100;
            this.AllLootItems[Slot].DurabilityMax = 600;
            this.AllLootItems[Slot].GoodChance = 70;
            this.AllLootItems[Slot].PerfectChance = 90;
            this.AllLootItems[Slot].Quantity = 1;
            this.AllLootItems[Slot].SimpleMin = 7;
            this.AllLootItems[Slot].SimpleMax = 7;
            this.AllLootItems[Slot].GoodMin = 10;
            this.AllLootItems[Slot].GoodMax = 10;
            this.AllLootItems[Slot].PerfectMin = 20;
            this.AllLootItems[Slot].PerfectMax = 20;
            this.AllLootItems[Slot].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[50];
        }

        /// katana
        if (value >= 31 && value < 32) {
            this.AllLootItems[Slot].Type = "Weapon";
            this.AllLootItems[Slot].Description1 = "Katana";
            this.AllLootItems[Slot].DurabilityCurrent = 100;
            this.AllLootItems[Slot].DurabilityMax = 600;
            this.AllLootItems[Slot].Quantity = 1;
            // The Katana has lower GoodChance and PerfectChance (20 and 50) than the other two
            // weapons, which use 70 and 90, and it has a wider perfect damage range of 7 to 15.
            this.AllLootItems[Slot].GoodChance = 20;
            this.AllLootItems[Slot].PerfectChance = 50;
            this.AllLootItems[Slot].SimpleMin = 1;
            this.AllLootItems[Slot].SimpleMax = 3;
            this.AllLootItems[Slot].GoodMin = 3;
            this.AllLootItems[Slot].GoodMax = 5;
            this.AllLootItems[Slot].PerfectMin = 7;
            this.AllLootItems[Slot].PerfectMax = 15;
            this.AllLootItems[Slot].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[49];
        }

        /// iron mace
        if (value >= 32 && value < 33) {
            this.AllLootItems[Slot].Type = "Weapon";
            this.AllLootItems[Slot].Description1 = "Iron Mace";
            this.AllLootItems[Slot].DurabilityCurrent = 100;
            this.AllLootItems[Slot].DurabilityMax = 600;
            this.AllLootItems[Slot].GoodChance = 70;
            this.AllLootItems[Slot].PerfectChance = 90;
            this.AllLootItems[Slot].Quantity = 1;
            this.AllLootItems[Slot].SimpleMin = 1;
            this.AllLootItems[Slot].SimpleMax = 1;
            this.AllLootItems[Slot].GoodMin = 12;
            this.AllLootItems[Slot].GoodMax = 12;
            this.AllLootItems[Slot].PerfectMin = 30;
            this.AllLootItems[Slot].PerfectMax = 30;
            this.AllLootItems[Slot].ItemSprite = GetComponent<SpritesAndTitles>().ItemSprites[41];
        }
    }

    /// <summary>
    /// Index is a crate number, so its five slots are Index*5 to Index*5+4. For example, crate 3
    /// covers indices 15 to 19. No bounds check is made, so Index must be 0 to 19 to stay inside
    /// the array.
    /// </summary>
    public void OpenLootCrate(int Index) {

        for (int i = 0; i < 4; i++) {
            // Copies references rather than items, so AllSlots now holds the same ItemClass
            // objects that were in the crate.
            AllSlots.AllSlotsItems[250+i] = AllLootItems[(Index * 5) + i];
        }

        // The crate's fifth item goes to AllSlotsItems index 100, not 254. CloseLootCrate reads it
        // back from index 100.
        AllSlots.AllSlotsItems[100] = AllLootItems[(Index * 5) + 4];
        // Both AllSlots calls run after all five items have been handed over.
        AllSlots.StaticFieldsCleanup();
        AllSlots.CleanupEmptySlots();

        for (int i = 0; i < 5; i++) {
            // Each slot gets a new object rather than having the old one reset, so the items now
            // in AllSlots are not changed by this emptying.
            AllLootItems[(Index * 5) + i] = new ItemClass();
            AllLootItems[(Index * 5) + i].Type = "Empty";
            AllLootItems[(Index * 5) + i].Quantity = 0;
            // The sprite comes from the SpritesAndTitles component on AllSlots' GameObject, not
            // this one.
            AllLootItems[(Index * 5) + i].ItemSprite = AllSlots.GetComponent<SpritesAndTitles>().ItemSprites[0];
        }

        // Stores the emptied crate, so the crate stays empty if it is reloaded before
        // CloseLootCrate runs.
        SaveLoot();
    }

    /// <summary>
    /// Takes back the items at AllSlotsItems 250 to 253 and 100, whatever they are now, and makes
    /// them crate Index's five slots. It should pair with an OpenLootCrate for the same Index.
    /// </summary>
    public void CloseLootCrate(int Index) {

        // Shares references again, so after this step this array and AllSlots point at the same
        // objects.
        AllLootItems[(Index * 5) + 0] = AllSlots.AllSlotsItems[250];
        AllLootItems[(Index * 5) + 1] = AllSlots.AllSlotsItems[251];
        AllLootItems[(Index * 5) + 2] = AllSlots.AllSlotsItems[252];
        AllLootItems[(Index * 5) + 3] = AllSlots.AllSlotsItems[253];
        AllLootItems[(Index * 5) + 4] = AllSlots.AllSlotsItems[100];
        // Persists the crate's contents as they are after closing. Without this step the emptied
        // state saved by OpenLootCrate would be the one that loads next.
        SaveLoot();
    }
}
