using System;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>Cooking and smelting on the Beach: items dragged into the campfire (150 fuel, 151–153)
/// and the furnace (155 fuel, 156–158) as AllSlotsData moves them; RefineControl works them.</summary>
public class RefineTests : Island
{
    RefineControl Refine;

    public RefineTests()
    {
        Start();
    }

    void Start()
    {
        Build();
        Refine = Root.GetComponent<RefineControl>();
        Frames(0.2f);
    }

    /// <summary>Puts an item into inventory slot 0 and drags it to a station slot.</summary>
    void Drop(string name, int count, int slot)
    {
        Put(0, name, count);
        Slots.TryToSwap(0, slot);
    }

    [Fact]
    public void WoodAndOreGiveIron()
    {
        Drop("Wood", 1, 155);
        Drop("Ore", 2, 156);
        Assert.True(Refine.FurnanceIsWorking);
        Assert.True(Slots.Furnance.Cog1.enabled && Slots.Furnance.Cog2.enabled && !Slots.Furnance.Cog3.enabled);
        Assert.Equal("Empty", Slots.AllSlotsItems[155].Type);

        Frames(9.9f);
        Assert.Equal("Empty", Slots.AllSlotsItems[0].Type);
        Frames(0.2f);
        Assert.Equal("Iron", Slots.AllSlotsItems[0].Description1);
        Assert.Equal(1, Slots.AllSlotsItems[0].Quantity);
        Assert.Equal(1, Slots.AllSlotsItems[156].Quantity);
        Frames(10f);
        Assert.Equal(2, Slots.AllSlotsItems[0].Quantity);
        Assert.Equal("Empty", Slots.AllSlotsItems[156].Type);
        Assert.Equal("Iron", PlayerPrefs.GetString("Description1_0"));
        Assert.Equal(2, PlayerPrefs.GetInt("Quantity0"));

        // The one unit of wood burns out after the fuel time.
        Frames(10f);
        Assert.False(Refine.FurnanceIsWorking);
        Assert.False(Slots.Furnance.Cog1.enabled);
        NoErrors();
    }

    [Fact]
    public void CampfireCooksFoodOnly()
    {
        Put(3, "Soup", 1);
        Drop("Wood", 1, 150);
        Drop("Fish", 2, 151);
        Drop("Berries", 1, 152);
        Drop("Ore", 1, 153);
        Assert.True(Slots.Campfire.Cog2.enabled && Slots.Campfire.Cog3.enabled && !Slots.Campfire.Cog4.enabled);

        Frames(20.1f);
        // Soup stacks onto the soup there; jam takes the first free slot.
        Assert.Equal(3, Slots.AllSlotsItems[3].Quantity);
        Assert.Equal("Jam", Slots.AllSlotsItems[0].Description1);
        Assert.Equal("Healing", Slots.AllSlotsItems[0].Type);
        Assert.Equal("Empty", Slots.AllSlotsItems[151].Type);
        Assert.Equal(1, Slots.AllSlotsItems[153].Quantity);
        NoErrors();
    }

    [Fact]
    public void NothingWorksWithoutFuel()
    {
        Drop("Stone", 1, 155);
        Drop("Ore", 1, 156);
        Frames(15f);
        Assert.False(Refine.FurnanceIsWorking);
        Assert.False(Slots.Furnance.Cog2.enabled);
        Assert.Equal(1, Slots.AllSlotsItems[156].Quantity);
        Assert.Equal("Stone", Slots.AllSlotsItems[155].Description1);
        Assert.Equal("Empty", Slots.AllSlotsItems[0].Type);

        // Away from the Beach the stations rest: that time is made up on the Beach's next start.
        EngineHost.Reset("IslandA", keepPrefs: true);
        Start();
        Drop("Wood", 1, 155);
        Frames(15f);
        Assert.False(Refine.FurnanceIsWorking);
        Assert.Equal("Wood", Slots.AllSlotsItems[155].Description1);
        Assert.Equal("Ore", Slots.AllSlotsItems[156].Description1);
        NoErrors();
    }

    [Fact]
    public void MovedOreStartsAgain()
    {
        Drop("Wood", 1, 155);
        Drop("Ore", 2, 156);
        Frames(6f);
        Slots.TryToSwap(156, 0);
        Slots.TryToSwap(0, 156);
        Frames(6f);
        Assert.Equal("Empty", Slots.AllSlotsItems[0].Type);
        Frames(4.2f);
        Assert.Equal("Iron", Slots.AllSlotsItems[0].Description1);
        Assert.Equal(1, Slots.AllSlotsItems[156].Quantity);
    }

    [Fact]
    public void TimeAwayYieldsItsProducts()
    {
        Drop("Wood", 1, 150);
        Drop("Fish", 1, 151);
        Drop("Wood", 2, 155);
        Drop("Ore", 3, 156);
        Frames(2f);
        PlayerPrefs.SetString("LastRefineSave", Convert.ToString(DateTime.Now.AddSeconds(-25)));

        // The units burning when the Beach was left go on burning through the 25 s away.
        EngineHost.Reset("Beach", keepPrefs: true);
        Start();
        Assert.Equal(("Soup", "Iron"), (Slots.AllSlotsItems[0].Description1, Slots.AllSlotsItems[1].Description1));
        Assert.Equal(2, Slots.AllSlotsItems[1].Quantity);
        Assert.Equal("Empty", Slots.AllSlotsItems[151].Type);
        Assert.Equal((1, 1), (Slots.AllSlotsItems[155].Quantity, Slots.AllSlotsItems[156].Quantity));
        Assert.True(Refine.FurnanceIsWorking && Refine.CampfireIsWorking);
        NoErrors();
    }

    [Fact]
    public void TimeAwayIsReadAfterALocaleChange()
    {
        var culture = CultureInfo.CurrentCulture;
        try
        {
            // The Beach is saved under one locale and started again under another.
            CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
            Drop("Wood", 1, 155);
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            EngineHost.Reset("Beach", keepPrefs: true);
            Start();
            Assert.Equal("Simple Stick", Slots.AllSlotsItems[45].Description1);
            NoErrors();
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }
}
