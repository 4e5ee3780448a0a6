/*
 * Drives the island's inventory through the steps a player's finger takes, then checks slot data,
 * panel images and numbers, sounds and saved prefs. IslandPlay adds helpers on top of Island:
 * Start builds and advances the island, SlotItem makes a pressable item for a slot, DragTo
 * presses, moves and releases, Station makes a station the hero stands in, Tap clicks it, and
 * Played searches the engine log. Every test calls Start first, because the helpers read Slots,
 * Drag, Hero and HeroBody, which Build and Start set. Every test ends with NoErrors.
 */
using UnityEngine;
using Xunit;

/// <summary>An island as a player's hand meets it: slots pressed and dragged, the split and delete
/// zones, stations walked into and tapped, and sounds with names.</summary>
public abstract class IslandPlay : Island
{
    /// <summary>
    /// A trigger collider on the hero, made in Start. Station passes it to OnTriggerEnter, and a
    /// test passes it to OnTriggerExit to walk the hero away.
    /// </summary>
    protected Collider HeroBody;

    /// <summary>
    /// Every IslandPlay test runs the "Beach" scene.
    /// </summary>
    protected IslandPlay() : base("Beach") { }

    /// <summary>Builds the island and runs it past its first second.</summary>
    protected void Start()
    {
        Build();
        // The clips are named after Build has made Audio. Played looks for "Audio plays " followed
        // by these names, so renaming one breaks the sound checks.
        Audio.Btn = new AudioClip { name = "btn" };
        Audio.BtnPick = new AudioClip { name = "pick" };
        Audio.BtnBubble = new AudioClip { name = "bubble" };
        // HeroBody must exist before any Station call, which sends it as the trigger argument.
        HeroBody = Hero.AddComponent<Collider>();
        HeroBody.isTrigger = true;
        // Advances the island 1.2 seconds so the components built above get their first frames
        // before a test touches slots.
        Frames(1.2f);
    }

    /// <summary>
    /// Returns the live ItemClass held in Slots.AllSlotsItems, so tests that assign through At
    /// change the slot itself.
    /// </summary>
    protected ItemClass At(int slot) { return Slots.AllSlotsItems[slot]; }

    protected InventoryVidgetItem SlotItem(int slot)
    {
        // Each call makes a new UI item. It is filled from Known plus the tooltip and drag
        // widgets, so each DragTo works on a fresh item. SlotIndex ties the item to its slot.
        var item = Fill(Make<InventoryVidgetItem>("Item" + slot, null, ui: true), 1, Append(Append(Known, Tooltip), Drag));
        item.SlotIndex = slot;
        return item;
    }

    /// <summary>Presses slot from, drags the icon onto slot to (or the split 555 or delete 666
    /// zone) and lets go, as a finger does.</summary>
    protected void DragTo(int from, int to)
    {
        var item = SlotItem(from);
        // Targets below 300 use that slot's rect, 555 uses the split zone and any other value uses
        // the delete zone. Build places slot i at local x = 100·i, so target 40 is the rect at
        // local x 4000, and 555 is Drag.Split at x 50000.
        Vector3 at = to < 300 ? Slots.AllSlots[to].position : to == 555 ? Drag.Split.position : Drag.Delete.position;
        // The pointer is placed on the source slot before DownState so the press starts there.
        Input.mousePosition = Slots.AllSlots[from].position;
        item.DownState();
        Input.SetMouseButton(0, true);
        // The icon is drawn 40 pixels above the finger.
        Input.mousePosition = at - new Vector3(0, 40, 0);
        // The button stays down for 0.1 s so the drag can follow the pointer. It is released
        // before UpState, with a 0.02 s step between, the same order a real release has.
        Frames(0.1f);
        Input.SetMouseButton(0, false);
        Frames(0.02f);
        item.UpState();
    }

    /// <summary>A station of the given type that the hero has walked up to.</summary>
    protected InteractionClick Station(int type)
    {
        // Builds a trigger object with the clickable station as its child. Type selects which
        // panel a tap opens; the test table in InventoryTests pairs types with panels.
        var place = Make<InteractionTrigger>("Station" + type);
        var click = Make<InteractionClick>("Click", place);
        click.Hero = Hero;
        click.Type = type;
        Fill(click, 1, Known);
        Add<MeshRenderer>(click);
        Add<MeshRenderer>(Make<Transform>("Sign", click));
        Add<MeshRenderer>(Make<Transform>("Glow", click));
        // The new components get a 0.1 s step before the hero's collider is sent in, which marks
        // the station as walked up to.
        Frames(0.1f);
        place.gameObject.SendMessage("OnTriggerEnter", HeroBody);
        return click;
    }

    protected static void Tap(InteractionClick click)
    {
        // Down then up, as one tap. The order is the same as a real click.
        click.gameObject.SendMessage("OnMouseDown");
        click.gameObject.SendMessage("OnMouseUp");
    }

    /// <summary>
    /// Matches a substring anywhere in EngineHost.Log, so a clip played earlier in the same log
    /// also counts.
    /// </summary>
    protected static bool Played(string clip) { return EngineHost.Log.Contains("sound: Audio plays " + clip); }
}

public class InventoryTests : IslandPlay
{
    [Fact]
    public void DraggingMovesStacksAndRefuses()
    {
        Start();
        Put(0, "Wood", 5);
        Put(1, "Wood", 12);
        Put(2, "Stone", 3);
        // 5 wood dropped on 12 wood stack into 17, and the source becomes Empty.
        DragTo(0, 1);
        Assert.Equal(17, At(1).Quantity);
        Assert.Equal("Empty", At(0).Type);
        Assert.True(Played("pick"));
        // A drop on an empty slot moves the stack. Slot 5's image becomes stone's sprite, index 3,
        // and its number shows the count.
        DragTo(2, 5);
        Assert.Equal("Stone", At(5).Description1);
        Assert.Equal("Empty", At(2).Type);
        Assert.Equal(Sprites.ItemSprites[3], Inventory.Images[5].sprite);
        Assert.Equal("3", Inventory.Nums[5].text);
        // Stone is no weapon: the drop on 40 is refused.
        DragTo(5, 40);
        Assert.Equal("Stone", At(5).Description1);
        Assert.Equal("Empty", At(40).Type);
        NoErrors();
    }

    [Fact]
    public void EquipmentSlotsTakeOnlyTheirKind()
    {
        Start();
        Put(3, "Katana", 1);
        At(3).Type = "Weapon";
        At(3).DurabilityCurrent = 30;
        At(3).DurabilityMax = 40;
        Put(4, "Soup", 10);
        Put(5, "Horseshoe", 1);
        At(5).Type = "Relic";
        Put(6, "Stone Hatchet", 1);
        Put(7, "Wood", 2);
        // TryToSwap is called directly, without a drag, to test the equipment rules alone. The
        // targets are 40 weapon, 41 healing, 42 relic and 100 tool.
        Slots.TryToSwap(3, 40);
        Slots.TryToSwap(4, 41);
        Slots.TryToSwap(5, 42);
        Slots.TryToSwap(6, 100);
        // Soup and Stone Hatchet now read "Healing" and "Tool", types that Put's
        // StaticFieldsCleanup gave them from their names. Katana and Horseshoe were typed by hand
        // above.
        Assert.Equal(new[] { "Weapon", "Healing", "Relic", "Tool" }, new[] { At(40).Type, At(41).Type, At(42).Type, At(100).Type });
        // The weapon may not leave for a slot holding wood, nor the tool; wood may not be the tool.
        Slots.TryToSwap(40, 7);
        Slots.TryToSwap(100, 7);
        Slots.TryToSwap(7, 100);
        Assert.Equal(new[] { "Katana", "Stone Hatchet", "Wood" }, new[] { At(40).Description1, At(100).Description1, At(7).Description1 });
        Assert.Equal(Sprites.ItemSprites[49], Slots.EquipmentV.Images[0].sprite);
        Assert.Equal("10", Slots.EquipmentV.Nums[1].text);
        // The relic cell shows the equipment widget's RuneSprite, not the item's own sprite.
        Assert.Equal(Slots.EquipmentV.RuneSprite, Slots.EquipmentV.Images[3].sprite);
        Frames(0.02f);
        // After one frame the durability material gets 30 / 40 = 0.75.
        Assert.Equal(0.75f, Slots.DurabilityV.DurMat.GetFloat("_CurrentHp"));
        Interaction.CloseAll();
        // Once the panels close, the HUD heal number shows the 10 soup in the healing slot.
        Assert.Equal("10", Ui.HealNum.text);
        NoErrors();
    }

    [Fact]
    public void SplitAndDeleteZones()
    {
        Start();
        Put(0, "Wood", 7);
        Put(2, "Stone", 1);
        Put(3, "Fishbone", 5);
        // 7 wood split into 3 left in slot 0 and 4 in slot 1, the first empty slot.
        DragTo(0, 555);
        Assert.Equal(new[] { 3, 4 }, new[] { At(0).Quantity, At(1).Quantity });
        Assert.Equal("Wood", At(1).Description1);
        // A single item is not split.
        DragTo(2, 555);
        Assert.Equal(1, At(2).Quantity);
        Assert.Equal("Empty", At(4).Type);
        // A drop on the delete zone opens the confirm popup at local zero. Delete empties the slot
        // and moves the popup to y 9999; Cancel leaves the stack as it was.
        DragTo(0, 666);
        Assert.Equal(Vector3.zero, Slots.DeleteV.transform.localPosition);
        Slots.DeleteV.Delete();
        Assert.Equal("Empty", At(0).Type);
        Assert.Equal(9999f, Slots.DeleteV.transform.localPosition.y);
        DragTo(1, 666);
        Slots.DeleteV.Cancel();
        Assert.Equal(4, At(1).Quantity);
        // A quest item can't be thrown away; the popup just closes.
        DragTo(3, 666);
        Slots.DeleteV.Delete();
        Assert.Equal(5, At(3).Quantity);
        Assert.Equal(9999f, Slots.DeleteV.transform.localPosition.y);
        NoErrors();
    }

    [Fact]
    public void TapShowsTheTooltip()
    {
        Start();
        Put(3, "Stone", 3);
        var item = SlotItem(3);
        // A quick press and release counts as a tap. After 0.3 s the tooltip sits at x 300, the x
        // of slot 3's rect (3·100), and shows the item's header and body.
        item.DownState();
        item.UpState();
        Frames(0.3f);
        Assert.Equal(300f, Tooltip.transform.position.x);
        Assert.Equal(new[] { "Stone", "Solid stone" }, new[] { Tooltip.ResHeader.text, Tooltip.ResBody.text });
        Assert.Equal(30f, Tooltip.Wrapper.localPosition.y, 3);
        NoErrors();
    }

    [Fact]
    public void SlotsSurviveANewStart()
    {
        Start();
        // The first start writes the default (empty) slots.
        Assert.Equal("Empty", PlayerPrefs.GetString("Type1"));
        Put(2, "Wood", 9);
        Put(41, "Soup", 4);
        Put(40, "Katana", 1);
        At(40).Type = "Weapon";
        At(40).SimpleMax = 3;
        Put(20, "Stone", 2);
        Interaction.CloseAll();

        // Resets the scene but keeps PlayerPrefs. The second Start then rebuilds the slots from
        // what the first run saved.
        EngineHost.Reset("Beach", keepPrefs: true);
        Start();
        Assert.Equal(new[] { "Wood", "Soup", "Katana" }, new[] { At(2).Description1, At(41).Description1, At(40).Description1 });
        // SimpleMax is saved as well as name and quantity.
        Assert.Equal(new[] { 9, 4, 3 }, new[] { At(2).Quantity, At(41).Quantity, At(40).SimpleMax });
        Assert.Equal(Sprites.ItemSprites[2], At(2).ItemSprite);
        Assert.Equal("4", Ui.HealNum.text);
        // Slot 20 is not among the saved slots: it comes back Empty.
        Assert.Equal(("", "Empty"), (At(20).Description1, At(20).Type));
        NoErrors();
    }

    [Fact]
    public void StationsOpenTheirPanelsWhenWalkedUpToAndTapped()
    {
        Start();
        var storage = Station(2);
        var far = Station(3);
        // Leaving the trigger makes the far station ignore the tap, so the furnace panel stays
        // closed.
        far.transform.parent.gameObject.SendMessage("OnTriggerExit", HeroBody);
        Tap(far);
        Assert.False(Interaction.FurnanceV.gameObject.activeInHierarchy);
        Tap(storage);
        Assert.True(Interaction.StorageV.gameObject.activeInHierarchy && Interaction.InventoryV.gameObject.activeInHierarchy);
        // Opening storage shows the inventory beside it, with storage at x 280 and the info button
        // moved to x 300. AllowInteraction turns false until CloseAll turns it back on.
        Assert.Equal(new Vector3(280, 0, 0), Interaction.StorageV.localPosition);
        Assert.Equal(new Vector3(300, 0, 0), Ui.InfoBtn.localPosition);
        Assert.False(Interaction.AllowInteraction);
        Assert.True(Played("btn"));
        // While a panel is open another station does not open.
        var enchant = Station(1);
        Tap(enchant);
        Assert.False(Interaction.EnchantV.gameObject.activeInHierarchy);
        Interaction.CloseAll();
        Assert.False(Interaction.StorageV.gameObject.activeInHierarchy);
        Assert.Equal(9999f, Interaction.StorageV.localPosition.y);
        Assert.Equal(Ui.InfoBtnStartPos, Ui.InfoBtn.localPosition);
        Assert.True(Interaction.AllowInteraction && Played("bubble"));

        // Station type to panel. Each pair is opened and closed in turn, so a failure names its
        // type.
        var panels = new[] { (1, Interaction.EnchantV), (1488, Interaction.AltarV), (3, Interaction.FurnanceV), (4, Interaction.WorkbenchV),
            (5, Interaction.SewV), (6, Interaction.CampfireV), (7, Interaction.AnvilV), (8, Interaction.SharpenV), (9, Interaction.LibraryV),
            (11, Interaction.PostboxV), (101, Interaction.MessageV), (102, Interaction.DialogV), (10, Interaction.LootV) };
        foreach (var (type, panel) in panels)
        {
            var click = Station(type);
            // Stations are unlocked first, so the check only covers the mapping from type to
            // panel.
            click.IsLocked = false;
            Tap(click);
            Assert.True(panel.gameObject.activeInHierarchy, "type " + type);
            Interaction.CloseAll();
            Assert.False(panel.gameObject.activeInHierarchy, "type " + type);
        }

        // Releasing the info button opens InfoV. Its simple attack reads "1-1" for the hero as
        // Build made it.
        var info = Fill(Make<InfoBtn>("InfoBtn", null, ui: true), 1, Known);
        info.UpState();
        Assert.True(Interaction.InfoV.gameObject.activeInHierarchy);
        Assert.Equal("1-1", Interaction.InfoV.GetComponent<InfoVidget>().SimpleAttack.text);
        NoErrors();
    }

    [Fact]
    public void EnemyInfoShowsTheTappedEnemy()
    {
        Start();
        var enemy = new GameObject("Skeleton");
        // A level 3 enemy shows 30/30 hp.
        enemy.AddComponent<StatController>().SetLvl(3);
        var weapon = enemy.AddComponent<WeaponManager>();
        // The asserted chances fit reading 60 and 90 as cumulative thresholds out of 100: 60%, 90
        // − 60 = 30% and 100 − 90 = 10%.
        weapon.SetWeapon(60, 90, 1, 2, 3, 4, 5, 6, 10);
        weapon.SetStartWeaponForEnemy();
        Interaction.OpenEnemyInfo(weapon, enemy.AddComponent<AbilitiesController>());
        var view = Interaction.EnemyInfoV.GetComponent<EnemyInfoVidget>();
        Assert.Equal(new[] { "30/30", "60%", "30%", "10%", "1-2", "5-6" },
            new[] { view.HeroHp.text, view.SimpleChance.text, view.NiceChance.text, view.PerfectChance.text, view.SimpleAttack.text, view.PerfectAttack.text });
        NoErrors();
    }
}
