/*
 * Builds in code the object graph an island scene holds. One central "Island" object carries the
 * sprite and title tables, the slot data and the controllers. Alongside it come audio, a HUD, a
 * hero with stats, abilities and weapon, a widget for each station panel, the tooltip, drag and
 * delete widgets, and 300 slot rects. Fill is given Known, the components made so far, and Known
 * grows as Build goes, so the order of steps decides what each component can be given. Put writes
 * a slot's name and count, then calls StaticFieldsCleanup.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>An island as its scene holds it: the central object (AllSlotsData, SpritesAndTitles,
/// RefineControl, BuildingsData, LootController, InteractionControl), the HUD, every station panel with its widget,
/// and the hero. Build makes it; the engine starts it on the next frame.</summary>
public class Island : HostTest
{
    protected GameObject Root;
    protected AllSlotsData Slots;
    protected SpritesAndTitles Sprites;
    protected InteractionControl Interaction;
    protected UIController Ui;
    protected AudioUiController Audio;
    protected GameObject Hero;
    protected StatController HeroStats;
    protected AbilitiesController Abilities;
    protected WeaponManager Weapon;
    protected InventoryVidget Inventory, Storage;
    protected DragVidget Drag;
    protected TooltipVidget Tooltip;
    /// <summary>
    /// The components handed to Fill. Extras and Inventory are appended during Build, so components
    /// filled later receive more than those filled earlier.
    /// </summary>
    protected Component[] Known;

    /// <summary>
    /// Scenes default to "Beach".
    /// </summary>
    protected Island(string scene = "Beach") : base(scene) { }

    protected T Panel<T>(RectTransform panel) where T : Component
    {
        // Adds T to the panel's object and fills it with 12 and Known.
        return Fill(Add<T>(panel), 12, Known);
    }

    /// <summary>Makes the island; extra components go on the central object before they are
    /// wired.</summary>
    protected void Build(params System.Type[] extra)
    {
        MainCamera();
        Root = new GameObject("Island");
        Sprites = Root.AddComponent<SpritesAndTitles>();
        // 100 sprites named item0 to item99, with titles. Tests compare sprites by index, for
        // example wood against ItemSprites[2].
        Sprites.ItemSprites = new Sprite[100];
        Sprites.ItemTitles = new string[100];
        for (int i = 0; i < 100; i++) { Sprites.ItemSprites[i] = new Sprite { name = "item" + i }; Sprites.ItemTitles[i] = "Item " + i; }
        Slots = Root.AddComponent<AllSlotsData>();
        Root.AddComponent<RefineControl>();
        Root.AddComponent<BuildingsData>();
        Root.AddComponent<LootController>();
        var extras = new Component[extra.Length];
        // Extras are added before InteractionControl and, further down, are appended to Known and
        // filled.
        for (int i = 0; i < extra.Length; i++) extras[i] = Root.AddComponent(extra[i]);
        Interaction = Root.AddComponent<InteractionControl>();
        Audio = Make<AudioUiController>("Audio");
        Ui = Make<UIController>("HUD", null, ui: true);

        Hero = new GameObject("Hero");
        Hero.tag = "Player";
        HeroStats = Hero.AddComponent<StatController>();
        Abilities = Hero.AddComponent<AbilitiesController>();
        Weapon = Hero.AddComponent<WeaponManager>();
        Weapon.Slots = Slots;
        Hero.AddComponent<ThirdPersonCharacter>();

        Known = new Component[] { Slots, Sprites, Interaction, Ui, Audio, HeroStats, Abilities, Weapon, Root.GetComponent<RefineControl>(), Root.GetComponent<BuildingsData>(), Root.GetComponent<LootController>() };
        foreach (Component c in extras) Known = Append(Known, c);
        Fill(Root.GetComponent<LootController>(), 1, Known);
        Fill(Abilities, 1, Known);
        foreach (Component c in extras) Fill(c, 1, Known);
        // Interaction and Ui are filled before any panel is made, because the panel rects and
        // Closer used below are read from Interaction's fields.
        Fill(Interaction, 12, Known);
        Fill(Ui, 12, Known);
        Interaction.Tint = Fill(Add<TintControl>(Interaction.Closer), 1);
        Interaction.Bh = Make<Bh_Shower>("Bh");
        Interaction.Place = Make<PlaceControl>("Place", null, ui: true);
        Interaction.Place.gameObject.name = "Place";

        Inventory = Panel<InventoryVidget>(Interaction.InventoryV);
        Storage = Panel<InventoryVidget>(Interaction.StorageV);
        Storage.TypeCoefficient = 12;
        Known = Append(Known, Inventory);
        Slots.Inventory = Inventory;
        Slots.Storage = Storage;
        Slots.Campfire = Panel<CampfireVidget>(Interaction.CampfireV);
        // The campfire and furnace get five-cell image and number arrays before their Fill calls.
        Slots.Campfire.Images = new UnityEngine.UI.Image[5];
        Slots.Campfire.Nums = new TMPro.TextMeshProUGUI[5];
        Slots.Campfire.TypeCoefficient = 150;
        Fill(Slots.Campfire, 5);
        Slots.Furnance = Panel<FurnanceVidget>(Interaction.FurnanceV);
        Slots.Furnance.Images = new UnityEngine.UI.Image[5];
        Slots.Furnance.Nums = new TMPro.TextMeshProUGUI[5];
        Slots.Furnance.TypeCoefficient = 155;
        Fill(Slots.Furnance, 5);
        Slots.BuildV = Panel<BuildVidget>(Interaction.BuildV);
        // The build widget starts with no recipes.
        Slots.BuildV.ReciepiesItems = new BuildDetails[0];
        Slots.BuildV.Dragger = Make<ReciepesScroll>("List", Interaction.BuildV, ui: true);
        Slots.EquipmentV = Panel<EquipmentVidget>(Interaction.EquipmentV);
        Slots.SharpenV = Panel<SharpenVidget>(Interaction.SharpenV);
        Slots.EnchantV = Panel<EnchantVidget>(Interaction.EnchantV);
        Slots.LibraryV = Panel<LibraryVidget>(Interaction.LibraryV);
        Slots.LootV = Panel<LootVidget>(Interaction.LootV);
        Slots.SummonV = Panel<SummonVidget>(Interaction.AltarV);
        Slots.DurabilityV = Fill(Make<DurabilityVidget>("Durability"), 1);
        Slots.DeleteV = Fill(Make<DeleteVidget>("Delete", null, ui: true), 1, Known);
        Slots.HeroAbilities = Abilities;
        Slots.UiCtrl = Ui;
        Slots.AudioUiCtrl = Audio;
        Panel<MessageVidget>(Interaction.MessageV);
        Panel<DialogVidget>(Interaction.DialogV);
        Panel<EnemyInfoVidget>(Interaction.EnemyInfoV);
        Panel<TransmogVidget>(Interaction.TransmogV);
        Panel<InfoVidget>(Interaction.InfoV);
        Panel<WorkbenchVidget>(Interaction.AnvilV).Dragger = Make<ReciepesScroll>("List", Interaction.AnvilV, ui: true);
        Panel<WorkbenchVidget>(Interaction.WorkbenchV).Dragger = Make<ReciepesScroll>("List", Interaction.WorkbenchV, ui: true);

        Tooltip = Fill(Make<TooltipVidget>("Tooltip", null, ui: true), 1, Known);
        Drag = Fill(Add<DragVidget>(Make<UnityEngine.UI.Image>("Drag", null, ui: true)), 1, Known);
        Add<UnityEngine.UI.Image>(Drag.Split);
        Add<UnityEngine.UI.Image>(Drag.Delete);
        Add<UnityEngine.UI.Image>(Drag.Border);
        // On the screen the split and delete zones stand apart from the slots and the icon.
        Drag.Split.parent = null;
        Drag.Split.position = new Vector3(50000, 0, 0);
        Drag.Delete.parent = null;
        Drag.Delete.position = new Vector3(60000, 0, 0);
        Drag.Inventory = Inventory;
        // 300 slot rects under one root, 100 apart on local x. DragTo reads these positions, so
        // moving them changes where drags land.
        Slots.AllSlots = new RectTransform[300];
        var slotRoot = Make<RectTransform>("Slots", null, ui: true);
        for (int i = 0; i < 300; i++)
        {
            Slots.AllSlots[i] = Make<RectTransform>("Slot" + i, slotRoot, ui: true);
            Slots.AllSlots[i].localPosition = new Vector3(i * 100, 0, 0);
        }
    }

    /// <summary>
    /// Returns a new array one longer and leaves the input as it was, so callers must assign the
    /// result.
    /// </summary>
    protected static Component[] Append(Component[] list, Component c)
    {
        var n = new Component[list.Length + 1];
        list.CopyTo(n, 0);
        n[list.Length] = c;
        return n;
    }

    /// <summary>Puts count of the named item into a slot, as the game's own name rules set it up.</summary>
    protected void Put(int slot, string name, int count)
    {
        // Only the name and quantity are written. StaticFieldsCleanup is left to work out the
        // rest, and tests that need a weapon or relic set Type by hand afterwards.
        Slots.AllSlotsItems[slot].Description1 = name;
        Slots.AllSlotsItems[slot].Quantity = count;
        Slots.StaticFieldsCleanup();
    }
}
