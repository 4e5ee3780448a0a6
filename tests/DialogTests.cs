/*
 * Plays the island's dialog, tip, sign and first-launch flows end to end. Begin builds the island,
 * wires a next button and a tip panel into the dialog, then runs half a second of frames.
 * Clickable and Tap stand in for tapping world objects, and Press pushes the dialog forward. The
 * tests check progress counters and unlock flags in PlayerPrefs and slot contents after each step,
 * so every step depends on the state the one before left behind.
 */
using UnityEngine;
using Xunit;

public class DialogTests : Island
{
    /// <summary>
    /// Set only by Begin; they stay null in tests that never call it.
    /// </summary>
    DialogVidget Dialog;
    DialogNextBtn Next;
    TipHandler Tip;

    /// <summary>
    /// All links between the next button, the dialog, Interaction and the tip are made before
    /// Frames runs, so the components start already wired.
    /// </summary>
    void Begin()
    {
        Build();
        Dialog = Interaction.DialogV.GetComponent<DialogVidget>();
        Next = Add<DialogNextBtn>(Dialog.BtnRect);
        // Fill creates the tip's unset engine fields and hands any game-type field the first Known
        // component that fits.
        Tip = Fill(Make<TipHandler>("Tip", null, ui: true), 1, Known);
        Next.DialogV = Dialog;
        Next.Interaction = Interaction;
        Next.Tip = Tip;
        Interaction.TipSkeletonInfo = Tip;
        Frames(0.5f);
    }

    /// <summary>A tappable world object of the given Type, as the island holds its signs and the mage.</summary>
    InteractionClick Clickable(int type, string message = "")
    {
        // The fields are set before the 0.1 s of frames, and Activate is called only after them.
        var click = Crate();
        click.Type = type;
        click.MessageType = message;
        click.Interaction = Interaction;
        click.AudioUiCtrl = Audio;
        Frames(0.1f);
        click.Activate();
        return click;
    }

    static InteractionClick Crate()
    {
        // A MeshRenderer object with two MeshRenderer children, carrying the InteractionClick on
        // the parent.
        var r = Make<MeshRenderer>("Clickable");
        Make<MeshRenderer>("Child0", r);
        Make<MeshRenderer>("Child1", r);
        return Add<InteractionClick>(r);
    }

    static FirstTimeLaunchHelper Helper()
    {
        // Fill leaves the five loot fields null: InteractionClick is not in the engine's assembly
        // and no known components are passed, so each one gets its own crate here.
        var helper = Fill(Make<FirstTimeLaunchHelper>(), 1);
        helper.Loot1 = Crate(); helper.Loot2 = Crate(); helper.Loot3 = Crate(); helper.Loot4 = Crate(); helper.Loot5 = Crate();
        return helper;
    }

    static void Tap(InteractionClick click)
    {
        // SendMessage calls both handlers by name, in the order a real click would, without going
        // through input.
        click.gameObject.SendMessage("OnMouseDown");
        click.gameObject.SendMessage("OnMouseUp");
    }

    void Press(int times)
    {
        // Press(n) is n presses of the next button, one after another with no frames in between.
        for (int i = 0; i < times; i++) Next.UpState();
    }

    [Fact]
    public void DialogRunsItsQuestsHandsOutToolsAndWritesTheUnlocks()
    {
        Begin();
        // Type 102 is the object tapped as the mage; signs use 101 further down.
        var mage = Clickable(102);
        Tap(mage);
        Assert.True(Interaction.DialogV.gameObject.activeInHierarchy);
        Assert.Equal("Interrupt him", Dialog.BtnText.text);
        Press(3);                                   // 0 -> 3
        Assert.Equal(3, PlayerPrefs.GetInt("DialogPrograess"));
        Press(1);                                   // 3 -> 4: pipe tip, closed
        Assert.Equal(4, PlayerPrefs.GetInt("DialogPrograess"));
        Assert.Equal(1, PlayerPrefs.GetInt("LastTip"));
        Assert.False(Interaction.DialogV.gameObject.activeInHierarchy);

        Tap(mage);                                  // no pipe: the quest waits
        Assert.Equal(4, Dialog.DialogPrograess);
        Assert.Equal("Not yet", Dialog.BtnText.text);
        // The "Not yet" line is dismissed before the pipe goes into slot 2.
        Press(1);
        Put(2, "Pipe", 1);
        Tap(mage);                                  // the pipe is taken, the portal unlocked
        Assert.Equal(5, Dialog.DialogPrograess);
        Assert.Equal("Empty", Slots.AllSlotsItems[2].Type);
        Assert.Equal("True", PlayerPrefs.GetString("PortalUnlocked"));

        Press(2);                                   // stage 6 hands out the starter tools
        Assert.Equal(7, Dialog.DialogPrograess);
        var names = new System.Collections.Generic.List<string>();
        // Tools are gathered in slot order over the twelve backpack slots, so the expected names
        // also fix the slots they were handed out into.
        for (int i = 0; i < 12; i++) if (Slots.AllSlotsItems[i].Type == "Tool") names.Add(Slots.AllSlotsItems[i].Description1);
        Assert.Equal(new[] { "Stone Hatchet", "Stone Picaxe", "Stone Knife" }, names);
        Press(2);                                   // 8 -> 9: tip 2, closed
        Assert.Equal(2, PlayerPrefs.GetInt("LastTip"));

        Put(5, "Soup", 1);
        Tap(mage);                                  // the soup becomes 5 bananas
        Assert.Equal(10, Dialog.DialogPrograess);
        Assert.Equal("Bananas", Slots.AllSlotsItems[5].Description1);
        Assert.Equal(5, Slots.AllSlotsItems[5].Quantity);
        Press(2);                                   // 11 -> 12: tip 3, closed
        Assert.Equal(3, PlayerPrefs.GetInt("LastTip"));

        Tap(mage);                                  // skeleton info not yet seen
        Assert.Equal(12, Dialog.DialogPrograess);
        Press(1);
        // Opening the enemy info marks the skeleton info as seen and sets LastTip to 31; only
        // after that does a tap move the dialog to 13 and clear LastTip to 0.
        Interaction.OpenEnemyInfo(Weapon, Abilities);
        Assert.Equal("True", PlayerPrefs.GetString("CheckedSkeletonInfo"));
        Assert.Equal(31, PlayerPrefs.GetInt("LastTip"));
        Interaction.CloseAll();
        Tap(mage);
        Assert.Equal(13, Dialog.DialogPrograess);
        Assert.Equal("True", PlayerPrefs.GetString("UnlockedFarLocations"));
        Assert.Equal(0, PlayerPrefs.GetInt("LastTip"));
        Press(1);
        Assert.Equal("True", PlayerPrefs.GetString("TutorialEnchantTable"));
        Assert.Equal(14, PlayerPrefs.GetInt("DialogPrograess"));
        NoErrors();
    }

    [Fact]
    public void TipMovesOnAtSceneStart()
    {
        PlayerPrefs.SetInt("LastTip", 2);
        // Starting from a LastTip of 2, each scene start is expected to move the tip on: IslandA
        // gives 21, then Beach gives 22 with its quest text.
        EngineHost.Reset("IslandA", keepPrefs: true);
        var tip = Fill(Make<TipHandler>("Tip", null, ui: true), 1);
        Frames(0.1f);
        Assert.Equal(21, PlayerPrefs.GetInt("LastTip"));
        EngineHost.Reset("Beach", keepPrefs: true);
        tip = Fill(Make<TipHandler>("Tip", null, ui: true), 1);
        Frames(0.1f);
        Assert.Equal(22, PlayerPrefs.GetInt("LastTip"));
        Assert.Equal("Q:    Cook a soup in the campfire", tip.TipText.text);
        NoErrors();
    }

    [Fact]
    public void SignsShowTheirTextAndTheWellTakesACoin()
    {
        Begin();
        var message = Interaction.MessageV.GetComponent<MessageVidget>();
        // A 101 with message Cave shows only the cave text, while the well text stays parked at y
        // 9999.
        Tap(Clickable(101, "Cave"));
        Assert.Equal(Vector3.zero, message.CaveMessage.localPosition);
        Assert.Equal(9999f, message.WellMessage.localPosition.y);
        Interaction.CloseAll();

        var well = Clickable(101, "Well");
        Tap(well);                                  // no coin: no button
        Assert.Equal(9999f, message.CoinBtn.localPosition.x);
        Assert.Equal(Vector3.zero, message.WellMessage.localPosition);
        Interaction.CloseAll();

        // With two coins, the button appears at y -238. Each coin press takes one coin, so one
        // press leaves 1, and two more leave no Coins slot at all.
        Put(3, "Coins", 2);
        Tap(well);
        Assert.Equal(new Vector3(0, -238, 0), message.CoinBtn.localPosition);
        var coin = Make<BtnMessage>("Coin", null, ui: true);
        coin.Type = "Coin";
        coin.MessageV = message;
        coin.UpState();
        Assert.Equal(Vector3.zero, message.LuckyMessage.localPosition);
        Assert.Equal(9999f, message.WellMessage.localPosition.y);
        int coins = 0;
        for (int i = 0; i < 12; i++) if (Slots.AllSlotsItems[i].Description1 == "Coins") coins += Slots.AllSlotsItems[i].Quantity;
        Assert.Equal(1, coins);
        coin.UpState();                             // the last coin, then none left
        coin.UpState();
        for (int i = 0; i < 12; i++) Assert.NotEqual("Coins", Slots.AllSlotsItems[i].Description1);
        NoErrors();
    }

    [Fact]
    public void FirstLaunchMovesTheTutorialOnceAndHidesTakenCrates()
    {
        var helper = Helper();
        Frames(0.1f);
        // On first start, the helper moves UtilsWrapper to its tutorial spot and sets
        // TutorialPrograess to 1; unlocking Loot1 records FirstTimeLoot1.
        Assert.Equal(new Vector3(-0.4f, 0, -5.8f), helper.UtilsWrapper.localPosition);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialPrograess"));
        helper.Loot1.IsLocked = false;
        Frames(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTimeLoot1"));

        EngineHost.Reset("Beach", keepPrefs: true);
        helper = Helper();
        Frames(0.1f);
        // After a reset with kept prefs, the wrapper stays at zero and only the crate already
        // taken has its loot object hidden.
        Assert.Equal(Vector3.zero, helper.UtilsWrapper.localPosition);
        Assert.False(helper.LootObject1.activeInHierarchy);
        Assert.True(helper.LootObject2.activeInHierarchy);
        NoErrors();
    }
}
