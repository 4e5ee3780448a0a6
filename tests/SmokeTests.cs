using UnityEngine;
using Xunit;

public class SmokeTests : Island
{
    [Fact]
    public void IslandStarts()
    {
        Build();
        Frames(1f);
        NoErrors();
        Assert.Equal("Simple Stick", Slots.AllSlotsItems[45].Description1);
        Assert.True(Interaction.AllowInteraction);
    }
}
