/*
 * Drives single UI and scene controls through the test host. Each test builds a component with
 * Make, Add or Fill, advances simulated time with Frames, and calls its press handlers directly.
 * It then checks positions, sprites, sizes or PlayerPrefs values. Several tests build a second
 * instance after the first has written PlayerPrefs, so the saved value is what the new instance
 * starts from. Most tests end with NoErrors, so any engine error logged along the way fails them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>
/// Uses the parameterless base constructor, so every test starts from a reset host on the Loading
/// scene with the full scene list.
/// </summary>
public class ControlsTests : HostTest
{
    /// <summary>
    /// Makes a parentless object built with a RectTransform that holds T, named after T when name
    /// is null.
    /// </summary>
    static T Ui<T>(string name = null) where T : Component
    {
        return Make<T>(name, null, ui: true);
    }

    [Fact]
    public void FpsButtonHidesTheShownPanelFirstThenShowsIt()
    {
        // Fill gives the button one new object for each unset engine field and hands its game-type
        // fields the AudioUiController made here. From the fresh store of this test, the panel is
        // expected to start shown at y -20.
        var fps = Fill(Add<FpsTurner>(Ui<Image>("FpsBtn")), 1, Make<AudioUiController>());
        // Half a second at the default 0.02 s step is 25 frames, which the assertions rely on to
        // let the panel finish moving.
        Frames(0.5f);
        Assert.Equal(-20f, fps.FpsContainer.localPosition.y);
        // The first press from the shown state moves the panel to y 100, shows SprOff and saves
        // FpsIsOn as 0; the second press reverses all three.
        fps.DownState();
        Frames(0.5f);
        Assert.Equal(100f, fps.FpsContainer.localPosition.y);
        Assert.Same(fps.SprOff, fps.GetComponent<Image>().sprite);
        Assert.Equal(0, PlayerPrefs.GetInt("FpsIsOn"));
        fps.DownState();
        Frames(0.5f);
        Assert.Equal(-20f, fps.FpsContainer.localPosition.y);
        Assert.Same(fps.SprOn, fps.GetComponent<Image>().sprite);
        Assert.Equal(1, PlayerPrefs.GetInt("FpsIsOn"));

        fps.DownState(); // a hidden panel stays hidden at the next start, and a press shows it
        // Nothing is reset, so both buttons stay in the scene and only next is checked. Its start
        // reads the FpsIsOn of 0 saved by the press just above.
        var next = Fill(Add<FpsTurner>(Ui<Image>("FpsBtn")), 1, Make<AudioUiController>());
        Frames(0.5f);
        Assert.Equal(100f, next.FpsContainer.localPosition.y);
        next.DownState();
        Frames(0.5f);
        Assert.Equal(-20f, next.FpsContainer.localPosition.y);
        NoErrors();
    }

    [Fact]
    public void SelfAttractorPullsEachParticleTowardTheNextAndLeavesTheLast()
    {
        var ps = Make<ParticleSystem>("Sparks");
        var main = ps.main;
        main.maxParticles = 2;
        // Two live particles at z 2 and z 4, matching the maxParticles of 2 set just before.
        ps.SetParticles(new[] { new ParticleSystem.Particle { position = new Vector3(0, 0, 2) }, new ParticleSystem.Particle { position = new Vector3(0, 0, 4) } }, 2);
        Add<particleAttractorSelf>(ps).speed = 50f;
        // A single 0.02 s frame: the first particle is expected to reach the second's z of 4,
        // while the last one, with no next, stays at 4.
        Frames(0.02f);
        var now = new ParticleSystem.Particle[2];
        ps.GetParticles(now);
        // The third argument compares to 3 decimal places, so small frame-time drift still passes.
        Assert.Equal(4f, now[0].position.z, 3);
        Assert.Equal(4f, now[1].position.z, 3);
        NoErrors();
    }

    [Fact]
    public void LinkButtonOpensItsPageOnly()
    {
        var link = Ui<TwitterClick>();
        // Of the two presses, only the one with tw 4 may open a page: the log must hold exactly
        // one line starting with "url:".
        link.tw = 4;
        link.DownState();
        link.tw = 9;
        link.DownState();
        Assert.Equal(new[] { "url: https://discord.gg/EXAMPLE" }, EngineHost.Log.FindAll(l => l.StartsWith("url:")).ToArray());
    }

    [Fact]
    public void WeaponSwitcherShowsTheNamedWeaponAndStartsWithTheSavedOne()
    {
        // Fill with n 16 gives the empty weapon array sixteen new GameObjects under the switcher;
        // a second switcher is built only to lend its array as the UI set.
        var sw = Fill(Make<WeaponSwitcher>(), 16);
        sw.WeaponsUiArray = Fill(Make<WeaponSwitcher>(), 16).WeaponsArray;
        Frames(0.1f);
        // Katana is expected at index 6: the weapon and its UI twin turn on, index 0 turns off,
        // and 6 is saved as CurrentWeapon.
        sw.SwitchWeapon("Katana");
        Assert.True(sw.WeaponsArray[6].activeInHierarchy && sw.WeaponsUiArray[6].activeInHierarchy);
        Assert.False(sw.WeaponsArray[0].activeInHierarchy || sw.WeaponsUiArray[0].activeInHierarchy);
        Assert.Equal(6, PlayerPrefs.GetInt("CurrentWeapon"));
        // An unknown name is expected to fall back to index 0.
        sw.SwitchWeapon("Unknown");
        Assert.True(sw.WeaponsArray[0].activeInHierarchy);
        Assert.False(sw.WeaponsArray[6].activeInHierarchy);

        PlayerPrefs.SetInt("CurrentWeapon", 9);
        // This switcher is made after CurrentWeapon is set to 9, so its start must show weapon 9
        // instead of the default 0.
        var next = Fill(Make<WeaponSwitcher>(), 16);
        Frames(0.1f);
        Assert.True(next.WeaponsArray[9].activeInHierarchy);
        Assert.False(next.WeaponsArray[0].activeInHierarchy);
        NoErrors();
    }

    [Fact]
    public void SkillsAndTitlePanelsSlideInAndOut()
    {
        var skills = Ui<SkillsController>();
        var title = Ui<TitleShower>();
        // The first Switch slides each panel in (skills to y 0, title to half the screen height
        // minus 40), and the second slides it out (500, and half height plus 60). With a height of
        // 600 the title goes to 260, then 360, using integer division.
        skills.Switch();
        title.Switch();
        Frames(0.5f);
        Assert.Equal(0f, skills.transform.localPosition.y);
        Assert.Equal(Screen.height / 2 - 40, title.transform.localPosition.y);
        skills.Switch();
        title.Switch();
        Frames(0.5f);
        Assert.Equal(500f, skills.transform.localPosition.y);
        Assert.Equal(Screen.height / 2 + 60, title.transform.localPosition.y);
        NoErrors();
    }

    [Fact]
    public void ToolChoiceOpensAndAPickedToolClosesItAndIsShown()
    {
        var wrapper = Ui<RectTransform>("Tools");
        var change = Ui<ChangeTool>();
        change.ToolsWrapper = wrapper;
        var choose = Make<ChooseTool>("Tool", wrapper, ui: true);
        // Fill with n 3 gives the controller three of each array element, so TitleSprites has
        // indices 0 to 2 and Index 2 is its last entry.
        choose.ResControl = Fill(Make<ResourcePlaceController>(), 3);
        choose.ResControl.ResourceType = "Stone";
        choose.Index = 2;
        // A known start size lets the press be measured: pressing scales it to 90 % (90×45), and
        // release restores 100×50.
        change.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 50);
        Frames(0.1f);
        change.SetDownState();
        Assert.Equal(new Vector2(90, 45), change.GetComponent<RectTransform>().sizeDelta);
        change.SetUpState();
        Frames(0.5f);
        Assert.Equal(new Vector2(100, 50), change.GetComponent<RectTransform>().sizeDelta);
        // After the release, the tool wrapper is expected to have slid open to y -115.
        Assert.Equal(-115f, wrapper.localPosition.y);
        // Picking the tool closes the wrapper back to y 0 and makes its Index of 2 the
        // controller's ToolIndex and title sprite.
        choose.SetUpState();
        Frames(0.5f);
        Assert.Equal(0f, wrapper.localPosition.y);
        Assert.Equal(2, choose.ResControl.ToolIndex);
        Assert.Same(choose.ResControl.TitleSprites[2], choose.ResControl.TitleImage.sprite);
        NoErrors();
    }

    [Fact]
    public void HeroPreviewTurnsWhileDraggedOnly()
    {
        var rot = Ui<HeroRotatorUi>();
        rot.Bh = Make<Transform>("Bh");
        Input.mousePosition = new Vector3(100, 0, 0);
        // The drag starts at x 100 with the left button held, then moves to 190; the expected y
        // angle of 330 is -30 degrees wrapped into 0 to 360.
        Input.SetMouseButton(0, true);
        rot.DownState();
        Input.mousePosition = new Vector3(190, 0, 0);
        Frames(0.04f);
        Assert.Equal(330f, rot.Bh.localEulerAngles.y, 2);
        // After release, a further move to 400 must leave the angle at 330 and RotatingIsOn false.
        Input.SetMouseButton(0, false);
        Frames(0.04f);
        Input.mousePosition = new Vector3(400, 0, 0);
        Frames(0.04f);
        Assert.Equal(330f, rot.Bh.localEulerAngles.y, 2);
        Assert.False(rot.RotatingIsOn);
    }

    [Fact]
    public void GrassOverlaysOpenAndCloseWithTheBlur()
    {
        // MainCamera builds a camera tagged MainCamera carrying the blur and other effects; the
        // popup and fader are expected to toggle its BlurOptimized.
        var blur = MainCamera().GetComponent<BlurOptimized>();
        var popup = Fill(Ui<CollectGrassPopup>(), 1);
        var fader = Add<GrassFaderScript>(Ui<Image>("Fader"));
        Frames(0.1f);
        Assert.False(blur.enabled);
        popup.Open();
        Frames(0.4f);
        Assert.True(blur.enabled);
        // When open, the popup is at full scale with Stick1 at zero; when closed, it is squashed
        // to 0.2 in y with Stick2 at full scale.
        Assert.Equal(Vector3.one, popup.transform.localScale);
        Assert.Equal(Vector3.zero, popup.Stick1.localScale);
        popup.Close();
        Frames(0.4f);
        Assert.False(blur.enabled);
        Assert.Equal(0.2f, popup.transform.localScale.y, 3);
        Assert.Equal(Vector3.one, popup.Stick2.localScale);

        fader.Show();
        Frames(0.4f);
        Assert.True(blur.enabled);
        // The fader's material alpha is expected at 0.1 after Show and 0 after Close, with the
        // blur following each.
        Assert.Equal(0.1f, fader.GetComponent<Image>().material.GetFloat("_Alpha"), 3);
        fader.Close();
        Frames(0.4f);
        Assert.False(blur.enabled);
        Assert.Equal(0f, fader.GetComponent<Image>().material.GetFloat("_Alpha"), 3);
        NoErrors();
    }

    [Fact]
    public void MenuSweetsStartAtZeroThenAddUpAndAreKept()
    {
        // A saved Sweets of 40 is not what the menu starts from: it shows 0, and ChangeSweets(5)
        // saves 5.
        PlayerPrefs.SetInt("Sweets", 40);
        var menu = Fill(Make<MenuData>(), 1);
        Frames(0.1f);
        Assert.Equal("0", menu.SweetsT.text);
        menu.ChangeSweets(5);
        Assert.Equal(5, PlayerPrefs.GetInt("Sweets"));

        // keepPrefs carries the saved 5 into the new scene, so the next MenuData loads it and 5 -
        // 2 shows as 3.
        EngineHost.Reset("Loading", keepPrefs: true);
        menu = Fill(Make<MenuData>(), 1);
        Frames(0.1f);
        Assert.Equal(5, menu.Sweets);
        menu.ChangeSweets(-2);
        Assert.Equal("3", menu.SweetsT.text);
        NoErrors();
    }

    [Fact]
    public void StartButtonSwapsItsSpriteOnEachRelease()
    {
        var btn = Fill(Add<StartBtn>(Ui<Image>("Start")), 1);
        btn.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 100);
        // Turning the object off and on runs its disable and enable handling with the 200×100 size
        // already in place.
        btn.gameObject.SetActive(false);
        btn.gameObject.SetActive(true);
        // A press shrinks the button to 90 % (180×90); each release restores the size and swaps
        // between DoneSprite and StartSprite.
        btn.SetDownState();
        Assert.Equal(new Vector2(180, 90), btn.GetComponent<RectTransform>().sizeDelta);
        btn.SetUpState();
        Assert.Same(btn.DoneSprite, btn.GetComponent<Image>().sprite);
        Assert.Equal(new Vector2(200, 100), btn.GetComponent<RectTransform>().sizeDelta);
        btn.SetUpState();
        Assert.Same(btn.StartSprite, btn.GetComponent<Image>().sprite);
    }
}
