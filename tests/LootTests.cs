using UnityEngine;
using Xunit;

/// <summary>Loot crates: LootController rolls and keeps them, a tapped crate opens the loot panel
/// (LootVidget), and closing puts what is left back.</summary>
public class LootTests : Island
{
    LootController Loot;

    /// <summary>Starts the scene's island with its LootController, on the store as it is.</summary>
    void Visit(string scene)
    {
        EngineHost.Reset(scene, keepPrefs: true);
        Build();
        Loot = Root.GetComponent<LootController>();
        Frames(0.2f);
    }

    /// <summary>Taps an unlocked crate next to the hero, as the player does.</summary>
    void Tap(int lootIndex)
    {
        var crate = Make<MeshRenderer>("Crate");
        Make<MeshRenderer>("Lid", crate);
        Make<MeshRenderer>("Shadow", crate);
        var click = Fill(Add<InteractionClick>(crate), 1, Known);
        click.Type = 10;
        click.LootIndex = lootIndex;
        click.LootType = "Crate";
        click.IsLocked = false;
        Frames(0.1f);
        click.Activate();
        click.gameObject.SendMessage("OnMouseDown");
        click.gameObject.SendMessage("OnMouseUp");
    }

    [Fact]
    public void BeachCrateKeepsWhatIsLeftAcrossStarts()
    {
        Visit("Beach");
        Assert.Equal("True", PlayerPrefs.GetString("LastSavedLoot"));
        Assert.Equal("Wood", PlayerPrefs.GetString("Loot_Description1_0"));
        int wood = Loot.AllLootItems[0].Quantity, stone = Loot.AllLootItems[10].Quantity;
        Assert.InRange(wood, 5, 6);

        // A second start loads the saved crates instead of rolling again.
        PlayerPrefs.SetInt("Loot_Quantity10", stone + 100);
        Visit("Beach");
        Assert.Equal(stone + 100, Loot.AllLootItems[10].Quantity);

        Tap(0);
        Assert.False(Interaction.AllowInteraction);
        Assert.Equal("Wood", Slots.AllSlotsItems[250].Description1);
        Assert.Equal("Iron", Slots.AllSlotsItems[251].Description1);
        Assert.Equal("Pipe", Slots.AllSlotsItems[252].Description1);
        Assert.Equal("Empty", Slots.AllSlotsItems[100].Type);
        Assert.Equal(Sprites.ItemSprites[2], Slots.LootV.Images[0].sprite);
        Assert.Equal(wood.ToString(), Slots.LootV.Nums[0].text);
        Assert.Equal("Empty", Loot.AllLootItems[0].Type);

        // The player drags the wood into the inventory and closes the panel.
        Slots.TryToSwap(250, 0);
        Assert.Equal("", Slots.LootV.Nums[0].text);
        Interaction.CloseAll();
        Assert.Equal("Empty", Loot.AllLootItems[0].Type);
        Assert.Equal("Iron", Loot.AllLootItems[1].Description1);

        Visit("Beach");
        Assert.Equal("Wood", Slots.AllSlotsItems[0].Description1);
        Assert.Equal(wood, Slots.AllSlotsItems[0].Quantity);
        Tap(0);
        Assert.Equal("Empty", Slots.AllSlotsItems[250].Type);
        Assert.Equal("Iron", Slots.AllSlotsItems[251].Description1);
        Assert.Equal("Pipe", Slots.AllSlotsItems[252].Description1);
        NoErrors();
    }

    [Fact]
    public void BeachAndIslandsRollTheirOwnCrates()
    {
        // Darkwood first: the Beach has not rolled yet.
        Visit("Darkwood");
        Visit("Beach");
        Assert.Equal("Wood", Loot.AllLootItems[0].Description1);
        Assert.Equal("Resource", Loot.AllLootItems[0].Type);

        Visit("IslandA");
        Assert.Equal("Mushroom", Loot.AllLootItems[0].Description1);
        Visit("IslandB");
        Assert.Equal("Stone", Loot.AllLootItems[0].Description1);
        Visit("Beach");
        Assert.Equal("Wood", Loot.AllLootItems[0].Description1);
        NoErrors();
    }

    [Fact]
    public void RuinsKeepTheirOwnLootAcrossVisits()
    {
        Visit("Darkwood2");
        Assert.Equal("True", PlayerPrefs.GetString("IsRuinsSaved"));
        Assert.Equal("", PlayerPrefs.GetString("IsDarkwoodSaved"));
        string first = Loot.AllLootItems[0].Description1;
        Tap(0);
        Assert.Equal("Magic Essence", Slots.AllSlotsItems[252].Description1);
        Slots.TryToSwap(252, 0);
        Interaction.CloseAll();

        // Rolling again would put the essence back into crate 0.
        Visit("Darkwood2");
        Assert.Equal(first, Loot.AllLootItems[0].Description1);
        Assert.Equal("Empty", Loot.AllLootItems[2].Type);
        Assert.Equal("Magic Essence", Loot.AllLootItems[7].Description1);
        NoErrors();
    }
}
