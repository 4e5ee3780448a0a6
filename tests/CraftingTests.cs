using UnityEngine;
using Xunit;

/// <summary>Crafting at the workbench: recipe card, craft button, progress bar, closing the popup.</summary>
public class CraftingTests : Island
{
    static readonly Color Red = new Color(1f, 0.3f, 0.3f, 1f);
    WorkbenchDetails Card;
    CraftToolBtn Button;
    CraftPrograessControl Bar;

    /// <summary>The workbench panel with one Stone Hatchet card (5 Wood, 5 Stone), its craft button
    /// and progress bar, as the scene holds them; started.</summary>
    void Workbench()
    {
        Build(typeof(CraftControl));
        var craft = Root.GetComponent<CraftControl>();
        var bench = Interaction.WorkbenchV.GetComponent<WorkbenchVidget>();
        Card = Fill(Make<WorkbenchDetails>("Card", Interaction.WorkbenchV, ui: true), 1, Known);
        Card.SlotName = "Stone Hatchet";
        Card.Name1 = "Wood"; Card.Cost1 = 5; Card.Name2 = "Stone"; Card.Cost2 = 5;
        bench.ReciepiesItems = new[] { Card };
        Button = Make<CraftToolBtn>("CraftBtn", Card, ui: true);
        Bar = Make<CraftPrograessControl>("Bar", Card, ui: true);
        Make<RectTransform>("Fill", Bar, ui: true);
        Fill(Bar, 1, Known).CraftBtn = Button.GetComponent<RectTransform>();
        Button.CraftPrograesss = Bar;
        Button.Result = "Stone Hatchet";
        Card.CraftButton = Fill(Button, 1, Known);
        var tools = Add<ToolsWorkbenchController>(Interaction.WorkbenchV);
        Add<OpenPopUp>(Interaction.WorkbenchV);
        Fill(tools, 1).Details = Card;
        Frames(0.2f);
    }

    [Fact]
    public void CraftsToolFromWoodAndStone()
    {
        Workbench();
        Put(0, "Wood", 7);
        Put(1, "Stone", 5);
        Interaction.OpenWorkbenchReciepies();
        Assert.Equal(Color.white, Card.Nums1.color);
        Assert.Equal(Color.white, Button.TextReady.color);

        Button.UpState();
        Assert.Equal("Wood", Slots.AllSlotsItems[0].Description1);
        Assert.Equal(2, Slots.AllSlotsItems[0].Quantity);
        Assert.Equal("Stone Hatchet", Slots.AllSlotsItems[1].Description1);
        Assert.Equal("Tool", Slots.AllSlotsItems[1].Type);
        Assert.Equal(0, Root.GetComponent<CraftControl>().CheckRes("Stone"));
        Assert.Equal(-300f, Bar.transform.localPosition.y);
        Assert.Equal(9999f, Button.transform.localPosition.y);

        // The bar fills in 1.3 s; its end hides it and refreshes the cards: button back, Wood short.
        Frames(1.5f);
        Assert.Equal(9999f, Bar.transform.localPosition.y);
        Assert.Equal(-300f, Button.transform.localPosition.y);
        Assert.Equal(Red, Card.Nums1.color);
        Assert.Equal(Red, Button.TextReady.color);

        // The popup's close button hides it.
        Interaction.WorkbenchV.GetComponent<ToolsWorkbenchController>().ClosePop();
        Assert.Equal(9999f, Interaction.WorkbenchV.localPosition.y);
        NoErrors();
    }

    [Fact]
    public void TooFewIngredientsOrNoRoomCraftsNothing()
    {
        Workbench();
        Put(0, "Wood", 4);
        Put(1, "Stone", 9);
        Interaction.OpenWorkbenchReciepies();
        Assert.Equal(Red, Card.Nums1.color);
        Assert.Equal(Color.white, Card.Nums2.color);
        Button.UpState();
        Assert.Equal(4, Slots.AllSlotsItems[0].Quantity);
        Assert.Equal(9, Slots.AllSlotsItems[1].Quantity);
        Assert.Equal(9999f, Bar.transform.localPosition.y);

        // Enough of both, with surplus, but all 12 slots taken: no room for the tool.
        Put(0, "Wood", 6);
        for (int i = 2; i < 12; i++) Put(i, "Iron", 1);
        Button.UpState();
        Assert.Equal(6, Slots.AllSlotsItems[0].Quantity);
        Assert.Equal(0, Root.GetComponent<CraftControl>().CheckRes("Stone Hatchet"));
        NoErrors();
    }
}
