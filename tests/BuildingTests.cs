/*
 * Tests building from the build menu, restoring saved buildings and moving a placed one, on an
 * island test scene. Each test first calls Start to wire the preview swapper, the placement widget
 * and the Workbench slot. It then presses buttons and calls the widget directly, with no input in
 * between. The placement widget's state is read from its local y: 0 means open and 9999 means
 * closed. Positions are saved in PlayerPrefs, so a reset that keeps prefs followed by a second
 * Start checks the restore path.
 */
using UnityEngine;
using Xunit;

/// <summary>Building from the build menu (BuildBtn, PlaceControl), saving and restoring buildings,
/// and moving one (MoveBuildingControl, BuildSensor).</summary>
public class BuildingTests : Island
{
    /// <summary>
    /// Assigned only in Start, so every test must call Start before using these three fields.
    /// </summary>
    PlaceItemSwapper Preview;
    BuildingsData Data;
    Transform Workbench;

    /// <summary>The island with BuildControl, the building preview (one sensor per building) wired
    /// to the placement widget, and the Workbench building in slot 0; started.</summary>
    void Start()
    {
        Build(typeof(BuildControl));
        Data = Root.GetComponent<BuildingsData>();
        Workbench = Make<Transform>("Workbench");
        Data.BuildingsTransforms[0] = Workbench;
        Preview = Make<PlaceItemSwapper>("Preview");
        Preview.Objects = new GameObject[6];
        // Six preview objects, each with a BuildSensor, are indexed like the building slots. A
        // card with index 0 activates only Objects[0].
        for (int i = 0; i < 6; i++) Preview.Objects[i] = Make<BuildSensor>("Sensor" + i, Preview).gameObject;
        // Giving the swapper to the placement widget lets a build button show the matching preview
        // object.
        Interaction.Place.Swapper = Preview;
        Fill(Interaction.Place, 1, Known);
        // Runs 0.2 seconds of frames so the scene's components finish starting before a test acts.
        Frames(0.2f);
    }

    /// <summary>A build menu card with its build button.</summary>
    BuildDetails Card(string name, int index, string name1, int cost1, string name2 = "", int cost2 = 0)
    {
        var card = Fill(Make<BuildDetails>(name, Interaction.BuildV, ui: true), 1, Known);
        card.SlotName = name; card.Index = index;
        card.Name1 = name1; card.Cost1 = cost1; card.Name2 = name2; card.Cost2 = cost2;
        card.BuildButton = Fill(Make<BuildBtn>("Btn", card, ui: true), 1, Known);
        card.BuildButton.SlotName = name; card.BuildButton.Index = index;
        // Keeps the first card and appends the new one. The first call gives [card] and the second
        // gives [first, card]. A third call would replace the second card and keep the first.
        Slots.BuildV.ReciepiesItems = Slots.BuildV.ReciepiesItems.Length == 0 ? new[] { card } : new[] { Slots.BuildV.ReciepiesItems[0], card };
        return card;
    }

    /// <summary>
    /// Tests read 0 here as the placement widget being shown and 9999 as it being hidden.
    /// </summary>
    float PlaceY { get { return Interaction.Place.GetComponent<RectTransform>().localPosition.y; } }

    [Fact]
    public void BuildsWorkbenchAndFindsItAfterNewStart()
    {
        Start();
        var card = Card("Workbench", 0, "Wood", 5);
        Put(0, "Wood", 5);
        Interaction.OpenBuild();
        // With 5 wood against a cost of 5 the button is ready, so releasing it opens placement
        // (PlaceY 0) and shows only sensor 0.
        card.BuildButton.UpState();
        Assert.Equal(0f, PlaceY);
        Assert.True(Preview.Objects[0].activeInHierarchy);
        Assert.False(Preview.Objects[1].activeInHierarchy);

        // The preview's pose becomes the building's pose: (1,0,2) and a 90 degree yaw are stored,
        // then restored after the reset.
        Preview.transform.position = new Vector3(1, 0, 2);
        Preview.transform.rotation = Quaternion.Euler(0, 90, 0);
        // Placing spends the wood (slot 0 becomes "Empty"), marks slot 0 built, moves the
        // Workbench and saves x under "PosX0". It also closes the widget and gives interaction
        // back.
        Interaction.Place.PlaceBuilding();
        Assert.Equal("Empty", Slots.AllSlotsItems[0].Type);
        Assert.Equal(1, Data.BuildingsBuilt[0]);
        Assert.True(Data.BuildingsPositions[0] == new Vector3(1, 0, 2));
        Assert.True(Workbench.position == new Vector3(1, 0, 2));
        Assert.Equal(1f, PlayerPrefs.GetFloat("PosX0"));
        Assert.Equal(9999f, PlaceY);
        Assert.True(Interaction.AllowInteraction);
        Assert.False(Preview.Objects[0].activeInHierarchy);
        NoErrors();

        // A new start, same save: the workbench is back where it was put, the wood still spent.
        EngineHost.Reset("Beach", keepPrefs: true);
        Start();
        Assert.True(Workbench.position == new Vector3(1, 0, 2));
        Assert.Equal(90f, Workbench.eulerAngles.y, 3);
        Assert.Equal(1, Data.BuildingsBuilt[0]);
        Assert.Equal("Empty", Slots.AllSlotsItems[0].Type);
        card = Card("Workbench", 0, "Wood", 5);
        Interaction.OpenBuild();
        // With the workbench already built, the card's Okay marker sits at y -150.
        Assert.Equal(-150f, card.Okay.localPosition.y);
        NoErrors();
    }

    [Fact]
    public void TooPoorRefusedOrCancelledStaysUnbuilt()
    {
        Start();
        var bench = Card("Workbench", 0, "Wood", 5);
        var wheel = Card("Spinning Wheel", 5, "Wood", 5, "Iron", 2);
        // 4 wood against a cost of 5, and 1 iron against a cost of 2, so neither button is ready
        // and pressing one leaves placement closed.
        Put(0, "Wood", 4);
        Put(1, "Iron", 1);
        Interaction.OpenBuild();
        Assert.False(bench.BuildButton.ReadyToBuild);
        Assert.False(wheel.BuildButton.ReadyToBuild);
        bench.BuildButton.UpState();
        Assert.Equal(9999f, PlaceY);

        // Enough wood, but the spot is next to a wall: refused; then cancelled.
        Put(0, "Wood", 5);
        Interaction.OpenBuild();
        bench.BuildButton.UpState();
        var wall = Make<Collider>("Wall");
        wall.tag = "Walls";
        // A collider tagged "Walls" touching sensor 0 makes PlaceBuilding refuse, so the widget
        // stays open with PlaceY 0.
        Preview.Objects[0].SendMessage("OnTriggerEnter", wall);
        Interaction.Place.PlaceBuilding();
        Assert.Equal(0f, PlaceY);
        // Closing spends nothing and records nothing: the wood stays at 5, the slot is unbuilt and
        // its position stays at 9999.
        Interaction.Place.Close();
        Assert.Equal(9999f, PlaceY);
        Assert.True(Interaction.AllowInteraction);
        Assert.Equal(5, Slots.AllSlotsItems[0].Quantity);
        Assert.Equal(0, Data.BuildingsBuilt[0]);
        Assert.Equal(9999f, Data.BuildingsPositions[0].x);
        NoErrors();
    }

    [Fact]
    public void MovesBuildingAndRefusesWallOrFarSpot()
    {
        Start();
        // The move widget shares the build preview and swapper, so the same sensors judge the new
        // spot.
        var move = Make<MoveBuildingControl>("Move", null, ui: true);
        move.PreviewBuilding = Preview.transform;
        move.Swapper = Preview;
        Fill(move, 1, Known);
        var ok = Make<MoveBuildingBtn>("Ok", move, ui: true);
        ok.Place = true;
        var click = Add<InteractionClick>(Workbench);
        Add<MeshRenderer>(Workbench);
        for (int i = 0; i < 2; i++) Add<MeshRenderer>(Make<Transform>("Part" + i, Workbench));
        // Only a click marked Movable with a PlaceControl set can open the move widget.
        click.Movable = true; click.PlaceControl = move; click.Interaction = Interaction; click.AudioUiCtrl = Audio;
        Frames(0.2f);

        // A held press of one second opens the move widget with the building's preview.
        click.Activate();
        click.gameObject.SendMessage("OnMouseDown");
        Input.SetMouseButton(0, true);
        // Holding the button for 1.1 seconds passes the one-second hold. This opens the move
        // widget and blocks other interaction.
        Frames(1.1f);
        Input.SetMouseButton(0, false);
        Assert.Equal(0f, move.transform.localPosition.y);
        Assert.True(Preview.Objects[0].activeInHierarchy);
        Assert.False(Interaction.AllowInteraction);

        var wall = Make<Collider>("Wall");
        wall.tag = "Walls";
        Preview.transform.position = new Vector3(2, 0, 1);
        Preview.Objects[0].SendMessage("OnTriggerEnter", wall);
        // Refused while the wall is touching. After the wall leaves, the spot at (5,0,0) is
        // refused too: nothing is saved and the widget stays open.
        ok.UpState();
        Preview.Objects[0].SendMessage("OnTriggerExit", wall);
        Preview.transform.position = new Vector3(5, 0, 0);
        ok.UpState();
        Assert.Equal(9999f, Data.BuildingsPositions[0].x);
        Assert.Equal(0f, move.transform.localPosition.y);

        Preview.transform.position = new Vector3(2, 0, 1);
        // Back at (2,0,1) with no wall contact, the move succeeds. It saves PosX0 as 2, hides the
        // widget and gives interaction back.
        ok.UpState();
        Assert.True(Workbench.position == new Vector3(2, 0, 1));
        Assert.Equal(2f, PlayerPrefs.GetFloat("PosX0"));
        Assert.Equal(9999f, move.transform.localPosition.y);
        Assert.True(Interaction.AllowInteraction);
        NoErrors();
    }
}
