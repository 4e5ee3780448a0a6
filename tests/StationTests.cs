/*
 * Opens the enchant, sharpen and altar stations on the IslandPlay fixture by tapping them, then
 * checks the Magic Essence or Booze each takes, the item rewritten in place and which views are
 * shown. Button makes a UI button filled from the fixture's known objects plus the enchant and
 * sharpen views, and Weapon270 writes a Katana with fixed damage ranges into slot 270.
 */
using UnityEngine;
using Xunit;

public class StationTests : IslandPlay
{
    T Button<T>() where T : Component
    {
        return Fill(Make<T>(typeof(T).Name, null, ui: true), 1, Append(Append(Known, Slots.EnchantV), Slots.SharpenV));
    }

    void Weapon270()
    {
        // Simple 1 to 3, good 3 to 5 and perfect 7 to 15; the reforge asserts compare against
        // these widths.
        Put(270, "Katana", 1);
        At(270).Type = "Weapon";
        At(270).SimpleMin = 1;
        At(270).SimpleMax = 3;
        At(270).GoodMin = 3;
        At(270).GoodMax = 5;
        At(270).PerfectMin = 7;
        At(270).PerfectMax = 15;
    }

    [Fact]
    public void EnchantRaisesTheRelicForItsEssence()
    {
        Start();
        // The cost is written on the enchant button's label.
        var cost = Make<TMPro.TextMeshProUGUI>("Cost", Make<RectTransform>("Label", Slots.EnchantV.EnchantBtn, ui: true), ui: true);
        var enchant = Button<EnchantBtn>();
        Put(221, "Horseshoe", 1);
        At(221).Type = "Relic";
        At(221).Description2 = "1";
        // 8 + 17 = 25 essence in two stacks; level 2 costs 10, and the 15 left end up in slot 0
        // with slot 5 emptied, after which the label shows 30 for the next level.
        Put(0, "Magic Essence", 8);
        Put(5, "Magic Essence", 17);
        Tap(Station(1));
        Assert.True(Interaction.EnchantV.gameObject.activeInHierarchy);
        Assert.Equal(Sprites.ItemSprites[90], Slots.EnchantV.ItemPic.sprite);
        Assert.Equal("10", cost.text);
        enchant.UpState();
        Assert.Equal("2", At(221).Description2);
        Assert.Equal(new[] { "Magic Essence", "Empty" }, new[] { At(0).Description1, At(5).Type });
        Assert.Equal(15, At(0).Quantity);
        Assert.Equal("30", cost.text);
        // 15 essence don't pay for level 3.
        enchant.UpState();
        Assert.Equal("2", At(221).Description2);
        Assert.Equal(15, At(0).Quantity);
        // Exactly 30 pay for level 3 and leave no essence stack behind.
        At(0).Quantity = 30;
        enchant.UpState();
        Assert.Equal("3", At(221).Description2);
        Assert.Equal("Empty", At(0).Type);
        NoErrors();
    }

    [Fact]
    public void ReforgeTurnsTheWeaponIntoTheChosenSword()
    {
        Start();
        var sharpen = Button<SharpenBtn>();
        var carrot = Button<TransmogBtn>();
        carrot.Name = "Carrot Sword";
        var soul = Button<TransmogBtn>();
        soul.Name = "Soul Sword";
        Weapon270();
        Put(0, "Magic Essence", 9);
        Tap(Station(8));
        Assert.True(Interaction.SharpenV.gameObject.activeInHierarchy);
        Assert.Equal(new Vector3(0, 200, 0), Slots.SharpenV.TransmogBtn.localPosition);
        // 9 essence are too few to choose.
        sharpen.UpState();
        Assert.False(Interaction.TransmogV.gameObject.activeInHierarchy);
        // Ten essence pay for choosing a sword and are all used up.
        At(0).Quantity = 10;
        sharpen.UpState();
        Assert.True(Interaction.TransmogV.gameObject.activeInHierarchy);
        carrot.UpState();
        Assert.Equal("Carrot Sword", At(270).Description1);
        // Carrot Sword raises PerfectMin from 7 by 4 to 6 and keeps the width 15 - 7 = 8.
        Assert.InRange(At(270).PerfectMin, 11, 13);
        Assert.Equal(8, At(270).PerfectMax - At(270).PerfectMin);
        Assert.Equal(Sprites.ItemSprites[48], At(270).ItemSprite);
        Assert.Equal("Empty", At(0).Type);
        Assert.True(Interaction.SharpenV.gameObject.activeInHierarchy && !Interaction.TransmogV.gameObject.activeInHierarchy);
        // A reforged sword is not offered again.
        Assert.Equal(9999f, Slots.SharpenV.TransmogBtn.localPosition.x);

        Weapon270();
        Put(0, "Magic Essence", 10);
        // Soul Sword instead raises GoodMin and SimpleMin by 2 to 4 each, keeping both widths of
        // 2.
        soul.UpState();
        Assert.Equal("Soul Sword", At(270).Description1);
        Assert.InRange(At(270).GoodMin, 5, 7);
        Assert.InRange(At(270).SimpleMin, 3, 5);
        Assert.Equal(new[] { 2, 2 }, new[] { At(270).GoodMax - At(270).GoodMin, At(270).SimpleMax - At(270).SimpleMin });
        NoErrors();
    }

    [Fact]
    public void AltarTakesThirtyBooze()
    {
        Start();
        Put(0, "Booze", 29);
        Put(1, "Booze", 1);
        Tap(Station(1488));
        Assert.True(Interaction.AltarV.gameObject.activeInHierarchy);
        // 29 Booze stay in slot 220 and the altar stays open; the 30th empties the slot, closes
        // the altar and allows interaction again.
        DragTo(0, 220);
        Assert.Equal(29, At(220).Quantity);
        Assert.Equal("29", Slots.SummonV.Text.text);
        Assert.True(Interaction.AltarV.gameObject.activeInHierarchy);
        DragTo(1, 220);
        Assert.Equal("Empty", At(220).Type);
        Assert.False(Interaction.AltarV.gameObject.activeInHierarchy);
        Assert.True(Interaction.AllowInteraction);
        NoErrors();
    }
}
