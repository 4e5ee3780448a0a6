/*
 * Covers leaving an island and using the Map on the Island fixture: a portal or the exit button
 * leads to the Map or Darkwood, and on the Map a tapped place opens a panel that shows the energy
 * cost, takes energy on Go and offers an unlock. NewFader builds the fader with its music and UI
 * audio, BuildMap loads Map and wires energy, go button, panel and unlocker together, and Tap
 * fakes a click on a place with EnterLvl 3.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Travel: island portals to the Map, the map's place panel with energy and unlocks, and
/// death.</summary>
public class TravelTests : Island
{
    FaderOut Fader;
    MapPortalWrapper Panel;
    MapGoBtn Go;
    EnergyControl Energy;

    void NewFader()
    {
        Fader = Add<FaderOut>(Make<UnityEngine.UI.Image>("Fader", null, ui: true));
        Fader.AudioMusicCtrl = Add<AudioMusicController>(Make<AudioSource>("Music"));
        Fader.AudioUiCtrl = Make<AudioUiController>("Audio");
    }

    /// <summary>The Map scene: the camera on its rig, the fader, energy, and the place panel with
    /// its go button and unlocker.</summary>
    void BuildMap()
    {
        SceneManager.LoadScene("Map");
        MainCamera().transform.parent = Make<Transform>("Rig");
        NewFader();
        Energy = Make<EnergyControl>();
        Go = Make<MapGoBtn>("Go", null, ui: true);
        Go.Energy = Energy;
        Go.Fader = Fader;
        Panel = Fill(Make<MapPortalWrapper>("Panel", null, ui: true), 1, Go, Energy, Fill(Make<LocationsUnlocker>(), 1));
        Panel.StartPoses = new Vector3[5];
        Frames(0.1f);
    }

    void Tap(int index)
    {
        var place = Make<MapPlaceClick>("Place" + index);
        place.Index = index;
        // Go takes this level over from the panel, as the energy test checks.
        place.EnterLvl = 3;
        place.PortalPanel = Panel;
        place.gameObject.SendMessage("OnMouseUpAsButton");
    }

    [Fact]
    public void PortalTapOpensMapWithMarkerAtTheIsland()
    {
        Build();
        NewFader();
        var portal = Make<InteractionClick>("Portal");
        Add<MeshRenderer>(portal);
        Add<MeshRenderer>(Make<Transform>("Glow", portal));
        Add<MeshRenderer>(Make<Transform>("Ring", portal));
        portal.Type = 666;
        portal.Fader = Fader;
        portal.Interaction = Interaction;
        portal.AudioUiCtrl = Audio;
        Transform marker = null;
        // Subscribed before the portal is used, the handler adds the marker under an
        // InitialMapMove as soon as Map loads, so it exists when the map places it at (-140, 0,
        // 80) for the Beach.
        SceneManager.sceneLoaded += (s, m) => { if (s.name == "Map") marker = Make<Transform>("Marker", Make<InitialMapMove>("Map")); };
        Frames(0.5f);
        portal.Activate();
        portal.gameObject.SendMessage("OnMouseDown");
        portal.gameObject.SendMessage("OnMouseUp");
        Frames(1f);
        NoErrors();
        Assert.Equal("Map", ActiveScene);
        Assert.Equal("Beach", PlayerPrefs.GetString("LastSceneName"));
        Assert.True(Fader.AudioMusicCtrl.isFadeOut);
        Assert.Equal(new Vector3(-140f, 0f, 80f), marker.localPosition);
    }

    [Fact]
    public void ExitButtonOpensPortalListWhoseDarkwoodButtonTravels()
    {
        Build();
        NewFader();
        var exit = Make<BtnOpenPortal>("Exit", null, ui: true);
        exit.Opener = Make<PortalOpener>();
        exit.Opener.Interaction = Interaction;
        Frames(0.5f);
        exit.UpState();
        Assert.Equal(Vector3.zero, Interaction.PortalV.localPosition);
        Assert.False(Interaction.AllowInteraction);
        // Called directly, going to island 4 loads Darkwood and writes an analytics line to the
        // engine log.
        Fader.GoToIsland(4);
        Frames(1f);
        NoErrors();
        Assert.Equal("Darkwood", ActiveScene);
        Assert.Contains("analytics: Darkwood", EngineHost.Log);
    }

    [Fact]
    public void TappedPlaceShowsPanelAndGoTakes25Once()
    {
        BuildMap();
        Assert.Equal(100, Energy.Energy);
        Assert.Equal("100", Panel.TotalEnergy.text);
        Tap(2);
        Assert.Equal(Vector3.zero, Panel.GetComponent<RectTransform>().localPosition);
        Assert.Equal(new Vector3(-446, -110, 0), Panel.BtnObject.localPosition);
        Assert.Equal("25", Panel.EnergyNeed.text);
        Assert.Equal(3, Go.EnterLvl);
        // The second press takes nothing, 100 - 25 = 75; the saved Energy may have refilled by
        // under 0.1 while the scene loads.
        Go.UpState();
        Go.UpState();
        Assert.Equal(75, Energy.Energy);
        Frames(1f);
        NoErrors();
        Assert.Equal("IslandA", ActiveScene);
        Assert.InRange(PlayerPrefs.GetFloat("Energy"), 75f, 75.1f);
    }

    [Fact]
    public void EnergyRefillsWhileAwayAndTooLittleStaysOnMap()
    {
        PlayerPrefs.SetFloat("Energy", 10f);
        // Saved in round-trip format ten minutes back, 10 energy has become 20 by the time the map
        // starts, too little for place 3, so Go stays on the Map and takes nothing.
        PlayerPrefs.SetString("EnergySavedTime", DateTime.Now.AddMinutes(-10).ToString("o"));
        BuildMap();
        Assert.Equal(20, Energy.Energy);
        Assert.StartsWith("20.0", Panel.TotalEnergy.text);
        Tap(3);
        Go.UpState();
        Frames(1f);
        NoErrors();
        Assert.Equal("Map", ActiveScene);
        Assert.Equal(20, Energy.Energy);
    }

    [Fact]
    public void DarkwoodUnlockShowsGoAndTimerForADay()
    {
        BuildMap();
        Tap(4);
        Assert.Equal(new Vector2(325, -20), Panel.UnlockBtn.anchoredPosition);
        Assert.Equal(9999, Panel.BtnObject.localPosition.x);
        var unlock = Make<BtnUnlockLocation>("Unlock", null, ui: true);
        unlock.PortalPanel = Panel;
        // Unlocking Darkwood hides the unlock button at x 9999, shows the timer and brings Go
        // back; a tenth of a second later the timer reads just under 24 hours.
        unlock.UpState();
        Assert.Equal(9999, Panel.UnlockBtn.anchoredPosition.x);
        Assert.Equal(new Vector2(0, -110), Panel.UnlockTimer.anchoredPosition);
        Assert.Equal(new Vector3(-446, -110, 0), Panel.BtnObject.localPosition);
        Frames(0.1f);
        Assert.StartsWith("23:59:5", Panel.Unlocker.TimeField.text);
        // Shown again, the panel reads the saved time through the unlocker: still unlocked.
        Panel.Hide();
        Tap(4);
        Assert.Equal(new Vector3(-446, -110, 0), Panel.BtnObject.localPosition);
        // The unlock time stays saved under LastUnlockedDarkwood.
        Assert.NotEqual("", PlayerPrefs.GetString("LastUnlockedDarkwood"));
        NoErrors();
    }
}
