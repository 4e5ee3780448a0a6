/*
 * Tests an inventory keyed by item id. InventoryData holds parallel int arrays of ids and counts
 * for the backpack, chests, loot rows, furnace, fireplace and resource places, and each UI piece
 * reads and writes them. The constructor builds the shared scene: 12 backpack slots, delete, split
 * and use zones wired to the dragged picture, a tooltip whose headers are "title" plus the id, and
 * a hero at 50 hp. Row and Cells make the extra slot sets, DragTo simulates a drag, Put sets a
 * backpack slot, and Open runs start. Each test wires its own extra parts, calls Open, acts, then
 * asserts on arrays, texts and PlayerPrefs.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The numbered inventory as its scene holds it: InventoryData with SpritesAndTitles,
/// TimerControl and SplitableConsumable on one object, the 12 backpack slots 100 apart on x, the
/// drag picture, the delete/split/use zones, the tooltip and the hero's HealHelper. Item ids: 1
/// grass, 2 wood (fuel), 4 ore, 5 iron, 12 tool (does not stack, cannot be eaten), 17 berry, 30
/// matter.</summary>
public class NumberedInventoryTests : HostTest
{
    readonly InventoryData Inv;
    readonly InventoryScreen Screen;
    readonly DraggedItem Drag;
    /// <summary>
    /// One click handler per backpack slot. The count matches the 12-long arrays in InventoryData.
    /// </summary>
    readonly BackpackItemClick[] Slots = new BackpackItemClick[12];
    readonly ItemActions Delete, Split, Use;
    readonly HealHelper Heal;
    readonly AudioUiController Audio;
    readonly TooltipHandler Tip;

    public NumberedInventoryTests()
    {
        Inv = Make<InventoryData>("Inventory");
        // The backpack is two parallel arrays: ids, and counts at the same index.
        Inv.ArrayOfInventory = new int[12];
        Inv.ArrayOfInventoryNums = new int[12];
        Add<SpritesAndTitles>(Inv).ItemSprites = Enumerable.Range(0, 100).Select(i => new Sprite { name = "item" + i }).ToArray();
        Add<TimerControl>(Inv);
        // Item 12 is marked as not splitable.
        Add<SplitableConsumable>(Inv).NonSplitable = new[] { 12 };
        Audio = Make<AudioUiController>("Audio");
        Tip = Fill(Make<TooltipHandler>("Tooltip", null, true), 0);
        // Headers are "title" plus the id, so a test can tell which item the tooltip names. The
        // bodies share the same array.
        Tip.Headers = Enumerable.Range(0, 100).Select(i => "title" + i).ToArray();
        Tip.Bodys = Tip.Headers;
        Tip.NumberOfStrings = new int[100];

        var hero = Make<StatController>("Hero");
        // Starting hp 50 gives the traced values in ActionZonesSplitEatAndDelete: one grass (heal
        // 20) gives 70, a second gives 90.
        hero.Hp = 50;
        Heal = Add<HealHelper>(hero);
        Heal.HealAmounts = new int[100];
        Heal.HealAmounts[1] = 20;
        Heal.HpHandler = Fill(Add<HpScript>(Make<Image>("HpBar", null, true)), 0);

        Screen = Make<InventoryScreen>("Backpack", null, true);
        Screen.InvData = Inv;
        Drag = Make<DraggedItem>("Dragged", null, true);
        Add<Image>(Drag);
        Drag.Border = Make<Image>("Border", null, true).GetComponent<RectTransform>();
        // Zones sit at y −300 and x 0, 200 and 400. The flags on the next line pick each zone's
        // role.
        Delete = Zone("Delete", 0);
        Split = Zone("Split", 200);
        Use = Zone("Use", 400);
        Delete.Delete = Split.Split = Use.Use = true;
        // The use zone refuses item 12 and heals through Heal.
        Use.ForbiddenToUse = new[] { 12 };
        Use.Hp = Heal;
        Drag.Action1 = Delete.GetComponent<RectTransform>();
        Drag.Action2 = Split.GetComponent<RectTransform>();
        Drag.Action3 = Use.GetComponent<RectTransform>();
        // Drag is filled only after its three action rects are set.
        Fill(Drag, 0, Screen, Audio);
        for (int i = 0; i < 12; i++)
        {
            // Slot i sits at x = 100·i, y 0. Each slot knows the three zones and the tooltip rect.
            var s = Slots[i] = At(Make<BackpackItemClick>("Slot" + i, null, true), 100 * i, 0);
            Make<Image>("Pic", s, true);
            s.IndexOfSlot = i;
            s.Action1 = Delete; s.Action2 = Split; s.Action3 = Use;
            s.Tooltip = Tip.GetComponent<RectTransform>();
            Fill(s, 0, Screen, Drag, Inv);
        }
        Screen.Items = Slots;
    }

    ItemActions Zone(string name, float x)
    {
        var a = At(Make<ItemActions>(name, null, true), x, -300);
        Add<Image>(a);
        a.InvData = Inv;
        return a;
    }

    /// <summary>
    /// Sets the world position and returns the same component, so creating and placing can be one
    /// expression.
    /// </summary>
    static T At<T>(T c, float x, float y) where T : Component
    {
        c.transform.position = new Vector3(x, y, 0);
        return c;
    }

    /// <summary>Slots in a row at height y whose ids start at first (700 chest, 800 loot).</summary>
    ChestItem[] Row(int n, float y, int first, bool loot = false)
    {
        // Cell i gets id first + i, for example chest cells 700 to 715 for Row(16, 300, 700).
        // IsLoot marks a loot row.
        return Enumerable.Range(0, n).Select(i =>
        {
            var c = At(Make<ChestItem>("Cell" + i, null, true), 100 * i, y);
            c.IndexOfSlot = first + i;
            c.IsLoot = loot;
            c.Tooltip = Tip.GetComponent<RectTransform>();
            return Fill(c, 0, Screen, Drag, Inv);
        }).ToArray();
    }

    /// <summary>The fuel slot (500) and the three furnace slots at height y.</summary>
    SmeltingSlot[] Cells(float y)
    {
        // Cell 0 (id 500) is the fuel slot. Cells 1 to 3 (501 to 503) hold what is being
        // processed.
        return Enumerable.Range(0, 4).Select(i =>
        {
            var s = At(Make<SmeltingSlot>("Smelt" + i, null, true), 100 * i, y);
            s.IndexOfSlot = 500 + i;
            return Fill(s, 0, Drag, Inv);
        }).ToArray();
    }

    /// <summary>A long press and drag from a slot, released over a point.</summary>
    void DragTo(Component from, Component over)
    {
        // Starts the drag by message, holds the button, aims 20 below the target, steps, releases
        // and steps again. The drop is read across these steps.
        from.gameObject.SendMessage("BeginDrag");
        Input.SetMouseButton(0, true);
        Input.mousePosition = over.transform.position - new Vector3(0, 20, 0);
        EngineHost.Step(0.02f);
        Input.SetMouseButton(0, false);
        EngineHost.Step(0.02f);
    }

    /// <summary>Sets a backpack slot and redraws the backpack, as opening it does.</summary>
    void Put(int slot, int id, int n)
    {
        // Writes both arrays directly, then FormList redraws the slots from them.
        Inv.ArrayOfInventory[slot] = id;
        Inv.ArrayOfInventoryNums[slot] = n;
        Screen.FormList();
    }

    /// <summary>Runs Start (InventoryData gives slots 8 to 10 items 1 to 3 ×6) and opens the backpack.</summary>
    void Open()
    {
        // One 0.02 s step runs start, then FormList draws what start put in.
        Frames(0.02f);
        Screen.FormList();
    }

    [Fact]
    public void ItemGoesToChestAndBackAndIsSaved()
    {
        var chest = Make<ChestWrapper>("Chest", null, true);
        chest.InvData = Inv;
        // 16 chest cells at y 300, ids 700 up. Drag needs Chest and IsChest set before it can drop
        // into them.
        chest.ChestItems = Row(16, 300, 700);
        Drag.Chest = chest;
        Drag.IsChest = true;
        Open();
        Assert.Equal(2, Inv.ArrayOfInventory[9]); // starter wood ×6 in slot 9

        DragTo(Slots[9], chest.ChestItems[3]);
        // Slot 9's wood ×6 moves into chest 0, cell 3, and is saved under key ChestItems3.
        Assert.Equal((0, 2, 6), (Inv.ArrayOfInventory[9], Inv.ChestsItems[0, 3], Inv.ChestsItemsNums[0, 3]));
        Assert.Equal("6", chest.ChestItems[3].Nums.text);
        Assert.Equal(2, PlayerPrefs.GetInt("ChestItems3"));

        Put(0, 2, 4);
        DragTo(chest.ChestItems[3], Slots[0]); // same id stacks into the backpack
        // 6 wood from the chest plus the 4 put in slot 0 make 10. The stack is saved under Inv0
        // and InvNums0.
        Assert.Equal((2, 10, 0), (Inv.ArrayOfInventory[0], Inv.ArrayOfInventoryNums[0], Inv.ChestsItems[0, 3]));
        Assert.Equal((2, 10), (PlayerPrefs.GetInt("Inv0"), PlayerPrefs.GetInt("InvNums0")));
        Assert.Equal("", chest.ChestItems[3].Nums.text);
        chest.ChestIndex = 1; // a second chest: the tooltip names its own item
        // Row 1 of ChestsItems is the second chest, chosen by ChestIndex.
        Inv.ChestsItems[1, 0] = 17; Inv.ChestsItemsNums[1, 0] = 2;
        chest.FormList();
        chest.ChestItems[0].DownState();
        Frames(0.2f);
        Assert.Equal("title17", Tip.Header.text);
        chest.ChestItems[0].UpState();

        Put(1, 12, 3); Put(2, 12, 5);
        DragTo(Slots[1], Slots[2]); // a tool never stacks: the two swap
        Assert.Equal((5, 3), (Inv.ArrayOfInventoryNums[1], Inv.ArrayOfInventoryNums[2]));
        NoErrors();
    }

    [Fact]
    public void ActionZonesSplitEatAndDelete()
    {
        var drop = Make<DropItem>("Drop", null, true);
        drop.BackpackData = Inv;
        drop.BackpackScreen = Screen;
        // Index2 10 makes this drop act on backpack slot 10.
        drop.Index2 = 10;
        Open();

        DragTo(Slots[8], Split); // grass ×6 halves into the first empty slot
        Assert.Equal((3, 1, 3), (Inv.ArrayOfInventoryNums[8], Inv.ArrayOfInventory[0], Inv.ArrayOfInventoryNums[0]));
        // Dragging the 3 back onto the other 3 restacks 6 and leaves slot 0 at id 0.
        DragTo(Slots[0], Slots[8]);
        Assert.Equal((6, 0), (Inv.ArrayOfInventoryNums[8], Inv.ArrayOfInventory[0]));
        Put(7, 1, 1);
        DragTo(Slots[7], Split); // one item does not split
        Assert.Equal(0, Inv.ArrayOfInventory[0]);

        DragTo(Slots[8], Use);
        // One grass eaten: 6 to 5 in slot 8, and hp 50 + 20 = 70. The hp bar takes the value after
        // the next frame.
        Assert.Equal((5, 70), (Inv.ArrayOfInventoryNums[8], Heal.CurrentHp));
        Frames(0.02f);
        Assert.Equal(70f, Heal.HpHandler.CurrentHp);
        DragTo(Slots[7], Use); // the last one eaten empties the slot
        Assert.Equal((0, 0, 90), (Inv.ArrayOfInventory[7], Inv.ArrayOfInventoryNums[7], Heal.CurrentHp));

        Put(1, 12, 3);
        DragTo(Slots[1], Use); // a tool is not offered the use zone
        Assert.Equal((12, 3, 90), (Inv.ArrayOfInventory[1], Inv.ArrayOfInventoryNums[1], Heal.CurrentHp));
        DragTo(Slots[1], Delete);
        Assert.Equal((0, 0), (Inv.ArrayOfInventory[1], Inv.ArrayOfInventoryNums[1]));

        // The drop clears slot 10 in memory and in the Inv10 pref.
        drop.UpState();
        Assert.Equal((0, 0), (Inv.ArrayOfInventory[10], PlayerPrefs.GetInt("Inv10")));

        Slots[9].DownState(); // a long press shows the item's tooltip
        Frames(0.2f);
        Assert.Equal("title2", Tip.Header.text);
        // The tooltip appears 120 above the pressed slot. Release moves it off to x 9999.
        Assert.Equal(120f, Tip.transform.position.y - Slots[9].transform.position.y, 1);
        Slots[9].UpState();
        Assert.Equal(9999f, Tip.transform.position.x);
        NoErrors();
    }

    [Fact]
    public void LootRowMovesToAndFromBackpack()
    {
        var loot = Make<LootWrapper>("Loot", null, true);
        loot.InvData = Inv;
        loot.ChestItems = Row(6, 600, 800, true);
        Drag.Loot = loot;
        Drag.IsLoot = true;
        Open();
        // Shows loot row 2. Cell 0 holds id 30 ×10, and Index carries the loot id that the tooltip
        // names.
        loot.FormList(2);
        Assert.Equal(("10", 30), (loot.ChestItems[0].Nums.text, loot.ChestItems[0].Index));
        loot.ChestItems[0].DownState(); // the tooltip names the loot item, not chest cell 0
        Frames(0.2f);
        Assert.Equal("title30", Tip.Header.text);
        loot.ChestItems[0].UpState();

        DragTo(loot.ChestItems[0], Slots[0]);
        // Moving the loot into the backpack clears row 2, cell 0, in ids and counts. Row 1 keeps
        // its own 30.
        Assert.Equal((30, 10, 0, 0), (Inv.ArrayOfInventory[0], Inv.ArrayOfInventoryNums[0], Inv.LootItems[2, 0], Inv.LootItemsNums[2, 0]));
        Assert.Equal(("", 0), (loot.ChestItems[0].Nums.text, loot.ChestItems[0].Index));
        Assert.Equal(30, Inv.LootItems[1, 0]); // other rows untouched

        // Grass ×6 from slot 8 into loot cell 4. Two more grass from slot 7 stack to 8, and the
        // stack then moves to cell 5, leaving cell 4 at 0.
        DragTo(Slots[8], loot.ChestItems[4]);
        Put(7, 1, 2);
        DragTo(Slots[7], loot.ChestItems[4]); // same id stacks into the loot
        DragTo(loot.ChestItems[4], loot.ChestItems[5]);
        Assert.Equal((0, 1, 8, 0), (Inv.ArrayOfInventory[7], Inv.LootItems[2, 5], Inv.LootItemsNums[2, 5], Inv.LootItems[2, 4]));

        Put(1, 12, 3);
        // Tool ×3 and grass ×8 trade places between backpack slot 1 and loot cell 5.
        DragTo(Slots[1], loot.ChestItems[5]); // different ids trade places
        Assert.Equal((1, 8, 12, 3), (Inv.ArrayOfInventory[1], Inv.ArrayOfInventoryNums[1], Inv.LootItems[2, 5], Inv.LootItemsNums[2, 5]));
        NoErrors();
    }

    [Fact]
    public void FuelBurnsAndOreSmeltsEveryTenSeconds()
    {
        var slots = Cells(900);
        var furnace = Make<SmelteryWrapper>("Furnace", null, true);
        (furnace.FuelSlot, furnace.Slot1, furnace.Slot2, furnace.Slot3) = (slots[0], slots[1], slots[2], slots[3]);
        // Furnace: fuel id 2, ore 4 becomes iron 5, 10 s per cell, 30 s of burn per fuel unit. The
        // fireplace below burns 6 s per unit and cooks berry 17 into 18.
        furnace.FuelArray = new[] { 2 };
        furnace.SmeltingArray = new[] { 4 };
        furnace.ResultArray = new[] { 5 };
        furnace.Timers = new float[] { 10, 10, 10, 10 };
        furnace.TimerFuel = furnace.TimerFuelOriginal = 30;
        Fill(furnace, 4, Inv);
        Drag.Smeltery = furnace;
        Drag.IsSmeltery = true;

        var fire = Fill(Make<FireplaceWrapper>("Fireplace", null, true), 4, Inv);
        var cells = Cells(1000);
        (fire.FuelSlot, fire.Slot1, fire.Slot2, fire.Slot3) = (cells[0], cells[1], cells[2], cells[3]);
        fire.FuelArray = new[] { 2 };
        fire.CookingArray = new[] { 17 };
        fire.ResultArray = new[] { 18 };
        fire.Timers = new float[] { 10, 10, 10, 10 };
        fire.TimerFuel = fire.TimerFuelOriginal = 6;
        Open();

        Put(0, 4, 2);
        DragTo(Slots[0], slots[1]);
        // Ore ×2 sits in cell 501 for 10.2 s with no fuel, and nothing reaches cell 502.
        Frames(10.2f); // no fuel: nothing smelts
        Assert.Equal((4, 2, 0), (Inv.SmelteryItems[0, 1], Inv.SmelteryItemsNums[0, 1], Inv.SmelteryItems[0, 2]));

        DragTo(Slots[9], slots[0]); // wood ×6: one unit lights at once
        Assert.Equal((true, 5), (furnace.SmeltingIsOn, Inv.SmelteryItemsNums[0, 0]));
        // After 9.8 s there is no iron yet. By 10.1 s one ore has smelted: ore 2 to 1, iron ×1 in
        // cell 502.
        Frames(9.8f);
        Assert.Equal(0, Inv.SmelteryItems[0, 2]);
        Frames(0.3f);
        Assert.Equal((1, 5, 1), (Inv.SmelteryItemsNums[0, 1], Inv.SmelteryItems[0, 2], Inv.SmelteryItemsNums[0, 2]));

        DragTo(slots[2], Slots[0]);
        // Slot 0 is free again because the ore left it, so the iron lands there and cell 502
        // empties.
        Assert.Equal((5, 1, 0), (Inv.ArrayOfInventory[0], Inv.ArrayOfInventoryNums[0], Inv.SmelteryItems[0, 2]));

        // The fireplace burns two 6 s units: one berry cooks at 10 s, then the fire goes out.
        Inv.FireplaceItems[0, 0] = 2; Inv.FireplaceItemsNums[0, 0] = 2;
        Inv.FireplaceItems[0, 1] = 17; Inv.FireplaceItemsNums[0, 1] = 3;
        fire.FormList();
        Frames(10.2f);
        // At 10.2 s one berry has cooked: 3 to 2, and meal ×1 in cell 2.
        Assert.Equal((2, 18, 1), (Inv.FireplaceItemsNums[0, 1], Inv.FireplaceItems[0, 2], Inv.FireplaceItemsNums[0, 2]));
        Frames(10f);
        // Two units burn for 2 × 6 = 12 s, so the fire is out before the second cook at 20 s. Two
        // berries are left and the fuel cell is empty.
        Assert.Equal((false, 2, 0), (fire.CookingIsOn, Inv.FireplaceItemsNums[0, 1], Inv.FireplaceItems[0, 0]));

        // The last berry cooks while the other slots hold ore and iron: the meal takes its place.
        Inv.FireplaceItems[0, 0] = 2; Inv.FireplaceItemsNums[0, 0] = 2;
        Inv.FireplaceItemsNums[0, 1] = 1;
        Inv.FireplaceItems[0, 2] = 4; Inv.FireplaceItemsNums[0, 2] = 1;
        Inv.FireplaceItems[0, 3] = 5; Inv.FireplaceItemsNums[0, 3] = 1;
        fire.FormList();
        Frames(10.2f);
        // With cells 2 and 3 full, the meal replaces the last berry in cell 1.
        Assert.Equal((18, 1, 4, 5), (Inv.FireplaceItems[0, 1], Inv.FireplaceItemsNums[0, 1], Inv.FireplaceItems[0, 2], Inv.FireplaceItems[0, 3]));
        Inv.SmelteryItems[0, 1] = 4; Inv.SmelteryItemsNums[0, 1] = 1; // so does the furnace's last ore
        Inv.SmelteryItems[0, 2] = 17; Inv.SmelteryItemsNums[0, 2] = 1;
        Inv.SmelteryItems[0, 3] = 18; Inv.SmelteryItemsNums[0, 3] = 1;
        // Resets the furnace's cell-1 timer so a full 10 s smelt runs from here.
        furnace.Timers[1] = 10;
        furnace.FormList();
        Frames(10.2f);
        Assert.Equal((5, 1), (Inv.SmelteryItems[0, 1], Inv.SmelteryItemsNums[0, 1]));
        NoErrors();
    }

    [Fact]
    public void GatheringCycleAddsDropsAndUsesTool()
    {
        var res = Make<ResourceControl>("Grass", null, true);
        var tool = At(Make<ToolSlotDrag>("ToolSlot", null, true), 0, 1200);
        tool.IndexOfSlot = 601;
        var shown = Make<ResLootControl>("ResLoot", null, true);
        shown.Loot1 = Make<Image>("Loot1", shown, true).GetComponent<RectTransform>();
        shown.Loot2 = Make<Image>("Loot2", shown, true).GetComponent<RectTransform>();
        shown.Loot3 = Make<Image>("Loot3", shown, true).GetComponent<RectTransform>();
        shown.Fail = Make<Image>("Fail", shown, true).GetComponent<RectTransform>();
        Fill(shown, 0, Inv.GetComponent<SpritesAndTitles>(), Audio);
        // Every grass tool slot expects id 12. One production cycle lasts 3 s.
        res.GrassTools = new[] { 12, 12, 12, 12, 12 };
        res.TimerProductionOriginal = 3;
        Fill(res, 0, Inv, Screen, tool, shown, Audio);
        Fill(tool, 0, Drag, Inv, res, Audio);
        var start = Make<StartWorkBtn>("Start", null, true);
        start.ResPlace = res;
        // Screen and Drag share the ResourceControl, and IsTool lets drags reach the tool slot
        // (601).
        Screen.ResControl = Drag.ResControl = res;
        Drag.ToolSlot = tool.GetComponent<RectTransform>();
        Drag.IsTool = true;
        Open();

        start.UpState(); // bare hands: one grass onto the starter grass, then work stops
        Frames(3.1f);
        Assert.Equal((0, 7, false), (Inv.ArrayOfInventory[0], Inv.ArrayOfInventoryNums[8], res.IsWorking));

        Put(7, 12, 3);
        DragTo(Slots[7], tool); // a tool in the slot starts work
        // The tool ×3 sits in resource place 0, cell 0, and work starts.
        Assert.Equal((12, 3, true), (Inv.ResourcePlaces[0, 0], Inv.ResourcePlacesNums[0, 0], res.IsWorking));
        Frames(3.1f);
        // One 3 s cycle with the tool: grass 7 to 10, item 18 ×1 into slot 0, tool uses 3 to 2.
        // The chance timer reads 98 after it.
        Assert.Equal((10, 18, 1, 2), (Inv.ArrayOfInventoryNums[8], Inv.ArrayOfInventory[0], Inv.ArrayOfInventoryNums[0], Inv.ResourcePlacesNums[0, 0]));
        Assert.Equal(("item1", "item18"), (shown.Loot1.GetComponent<Image>().sprite.name, shown.Loot2.GetComponent<Image>().sprite.name));
        Assert.Equal(98f, Inv.GetComponent<TimerControl>().PlacesTimers[0, 0]);

        Inv.GetComponent<TimerControl>().PlacesTimers[0, 0] = 0; // no chance left: the roll fails
        Frames(3f);
        // The failed roll adds nothing but still uses the tool, 2 to 1.
        Assert.Equal((10, 1, 1), (Inv.ArrayOfInventoryNums[8], Inv.ArrayOfInventoryNums[0], Inv.ResourcePlacesNums[0, 0]));
        DragTo(tool, Slots[7]); // the tool dragged back stops work
        tool.UpState();
        Assert.Equal((12, 1, 0, false), (Inv.ArrayOfInventory[7], Inv.ArrayOfInventoryNums[7], Inv.ResourcePlaces[0, 0], res.IsWorking));
        tool.DownState();
        tool.UpState(); // a tap on the empty tool slot works by hand
        Assert.True(res.IsWorking);
        DragTo(Slots[7], tool);
        DragTo(tool, Slots[8]); // onto the grass: the tool goes to a free slot and work stops
        // The dropped tool goes to slot 1, the first free slot.
        Assert.Equal((12, 0, false), (Inv.ArrayOfInventory[1], Inv.ResourcePlaces[0, 0], res.IsWorking));

        var place = Fill(Make<ResourcePlaceController>("Place", null, true), 3);
        place.ResourceType = "Grass";
        place.ToolNames = new[] { "Hands", "Sickle", "Scythe" };
        // Tool timers pair with the names by index, so Index 1 gives "Sickle" and "~ 8s".
        place.ToolTimers = new[] { 10, 8, 5 };
        var panel = Make<RectTransform>("Tools", null, true);
        var choose = Make<ChooseTool>("Sickle", panel, true);
        choose.ResControl = place;
        choose.Index = 1;
        var change = Make<ChangeTool>("Change", null, true);
        change.ToolsWrapper = panel;
        Frames(0.02f);
        change.SetUpState();
        Frames(0.5f);
        // The change button slides the tool list to y −115. Choosing a tool sets the fields and
        // slides the list back to 0.
        Assert.Equal(-115f, panel.localPosition.y, 1);
        choose.SetUpState();
        Frames(0.5f);
        Assert.Equal(("Sickle", "~ 8s", "5 - 7", 0f), (place.ToolNameField.text, place.TimeField.text, place.LootCountField1.text, panel.localPosition.y));
        NoErrors();
    }

    [Fact]
    public void ShopBuysWithMatterOrRefuses()
    {
        var market = Fill(Make<MarketController>("Market", null, true), 0, Inv);
        var buy2 = Make<UnlockOption>("Option2", null, true);
        var buy3 = Make<UnlockOption>("Option3", null, true);
        (buy2.Market, buy2.AudioUiCtrl, buy2.Index) = (market, Audio, 2);
        (buy3.Market, buy3.AudioUiCtrl, buy3.Index) = (market, Audio, 3);
        Open();
        Put(3, 30, 20);
        // 20 + 15 = 35 matter across two slots.
        Put(5, 30, 15);

        buy2.UpState(); // 35 matter, 30 needed
        Assert.Equal((1, 1), (market.Check2, PlayerPrefs.GetInt("TestCheck2")));
        // Paying 30 leaves 5, gathered in slot 0 with slot 5 emptied. Check2 is set to 1 and
        // saved. The buy button moves off to x 9999 and the use button comes to 0.
        Assert.Equal((30, 5, 0), (Inv.ArrayOfInventory[0], Inv.ArrayOfInventoryNums[0], Inv.ArrayOfInventory[5]));
        Assert.Equal((9999f, 0f), (market.UIbuy2.localPosition.x, market.UIuse2.localPosition.x));
        Assert.Equal("You have 5 test matter", market.Textfield.text);

        buy3.UpState(); // 70 needed
        // 70 is more than the 5 left, so Check3 stays 0 and the matter is untouched.
        Assert.Equal((0, 0, 5), (market.Check3, PlayerPrefs.GetInt("TestCheck3"), Inv.ArrayOfInventoryNums[0]));
        NoErrors();
    }
}
