/*
 * Boots the game on the test host and checks which scene each start path opens. The paths are
 * Loading with an empty or a stored save, LoaderController's progress bar, and the chess menu's
 * play button with its fade. Each test steps simulated time and reads the active scene and the
 * save store.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BootTests : HostTest
{
    /// <summary>
    /// Builds what Loading reads: a main camera, the VipeIndex to compare with the stored one, and
    /// a renderer named Fader.
    /// </summary>
    static Loading Boot(int vipeIndex)
    {
        MainCamera();
        var loading = Make<Loading>();
        loading.VipeIndex = vipeIndex;
        loading.Fader = Make<MeshRenderer>("Fader");
        return loading;
    }

    [Fact]
    public void EmptyStoreOpensBeachAfterTheZoom()
    {
        var loading = Boot(1);
        // The scene change falls between five and seven seconds, and an empty store already holds
        // VipeIndex 1 before it.
        Frames(5f);
        Assert.Equal("Loading", ActiveScene);
        Assert.Equal(1, PlayerPrefs.GetInt("VipeIndex"));
        Frames(2f);
        Assert.Equal("Beach", ActiveScene);
        // The scene change destroys the Loading component, which then compares equal to null.
        Assert.True(loading == null);
        NoErrors();
    }

    [Fact]
    public void NewVipeIndexWipesTheStoreAndStoredSceneIsOpened()
    {
        PlayerPrefs.SetInt("VipeIndex", 1);
        PlayerPrefs.SetInt("Coins", 7);
        PlayerPrefs.SetString("LastSceneName", "IslandA");
        Boot(1);
        Frames(7f);
        Assert.Equal("IslandA", ActiveScene);
        Assert.Equal(7, PlayerPrefs.GetInt("Coins"));

        // keepPrefs carries the first boot's store over. The second boot then finds VipeIndex 1
        // against its own 2 and wipes Coins.
        EngineHost.Reset("Loading", keepPrefs: true);
        Boot(2);
        Frames(7f);
        Assert.Equal("Beach", ActiveScene);
        Assert.False(PlayerPrefs.HasKey("Coins"));
        Assert.Equal(2, PlayerPrefs.GetInt("VipeIndex"));
    }

    [Fact]
    public void LoaderControllerGrowsItsBarThenOpensSceneOne()
    {
        var bar = Make<LoaderController>("Bar", null, ui: true);
        bar.StartLoading();
        EngineHost.Step(0.02f);
        EngineHost.Step(0.02f);
        Assert.Equal(3f, bar.transform.localScale.x, 3);
        Frames(0.1f);
        Assert.Equal("Beach", ActiveScene);
    }

    [Fact]
    public void ChessMenuShowsStoredSweetsAndPlayFadesIntoChess()
    {
        EngineHost.Reset("Menu");
        EngineHost.Scenes = ChessScenes;
        PlayerPrefs.SetInt("FirstLaunch", 1);
        PlayerPrefs.SetInt("Sweets", 7);
        var menu = Make<MenuData>();
        menu.SweetsT = Make<TMPro.TextMeshProUGUI>("Sweets", menu, ui: true);
        var play = Make<GoToGame>("Play", null, ui: true);
        play.Fader = Make<Image>("Fader", null, ui: true);
        Frames(1f);
        Assert.Equal(("7", "Menu"), (menu.SweetsT.text, ActiveScene));
        play.DownState();
        // Pressing the button shrinks it to 0.8 at once.
        Assert.Equal(0.8f, play.transform.localScale.x, 3);
        Frames(0.1f);
        play.UpState();
        // Release starts the fade. 0.28 s later the menu is still open, and 0.1 s after that Chess
        // is.
        Frames(0.28f);
        Assert.Equal("Menu", ActiveScene);
        Frames(0.1f);
        Assert.Equal("Chess", ActiveScene);
        NoErrors();
    }
}
