/*
 * Switches the scene's UI between a gameplay layout and overlay screens by moving RectTransforms:
 * an element is hidden by pushing its anchored position to 9999 on one axis and shown by placing
 * it at fixed coordinates. The methods that open popups hide the HUD buttons, show the tint, turn
 * on blur and turn off color grading on MainCam, and clear AllowControls; CloseAll puts the
 * gameplay layout back. Start also moves up to three sweets from the stored "SweetsLeft" pool into
 * a bounty, which Winner adds to "Sweets" before loading scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class ChessGUI : MonoBehaviour {


    public Camera MainCam;
    public RectTransform MainPop;
    public RectTransform ChessPop;
    public RectTransform PlayersPop;
    public RectTransform Closer;
    public RectTransform Round;
    public RectTransform WelcomePop;
    public RectTransform BotBar;
    public RectTransform TopBar;
    public RectTransform SettingsPop;
    public RectTransform SettingsBtn;
    public RectTransform WinPop;
    public RectTransform LoosePop;
    public TintControl Tint;
    public PlaceBuildingBtn MainBtn;
    public PlaceBuildingBtn FightBtn;
    /// <summary>
    /// Set false while an overlay or result screen is up, and true again by ShowAll and CloseAll.
    /// </summary>
    public bool AllowControls;

    public int SweetsLeft;
    public TextMeshProUGUI Sweets_T;
    /// <summary>
    /// Sweets taken from the pool for this scene: 0 to 3 when the stored value is not negative.
    /// </summary>
    private int SweetBounty;

    void Start()
    {
        SweetBounty = 0;
        SweetsLeft = PlayerPrefs.GetInt("SweetsLeft");
        // The pool is written back at once. A stored 5 gives a bounty of 3 and stores 2; a stored
        // 2 gives a bounty of 2 and stores 0.
        if (SweetsLeft >= 3)
        {
            SweetsLeft -= 3;
            SweetBounty = 3;
            PlayerPrefs.SetInt("SweetsLeft", SweetsLeft);
        }
        else
        {
            SweetBounty = SweetsLeft;
            PlayerPrefs.SetInt("SweetsLeft", 0);
        }

        Sweets_T.text = "+"+SweetBounty.ToString();
        // CloseAll shows the buttons, Round and both bars, and sets AllowControls true. The lines
        // after it undo that, so the scene starts with everything hidden until ShowAll or
        // ShowWelcome runs.
        CloseAll();
        MainBtn.Hide();
        FightBtn.Hide();
        Round.anchoredPosition = new Vector2(9999, 0);
        BotBar.anchoredPosition = new Vector2(9999, 0);
        TopBar.anchoredPosition = new Vector2(9999, 0);
        SettingsBtn.anchoredPosition = new Vector2(9999, 0);
        SettingsPop.anchoredPosition = new Vector2(0, 9999);
        AllowControls = false;
    }

    /// <summary>
    /// Other HUD elements are left where they are; only the win popup, tint and camera effects
    /// change.
    /// </summary>
    public void ShowWinner()
    {
        WinPop.anchoredPosition = new Vector2(0, 0);
        Tint.Show();
        MainCam.GetComponent<SuperBlur.SuperBlurFast>().enabled = true;
        MainCam.GetComponent<AmplifyColorEffect>().enabled = false;
    }

    public void ShowLooser()
    {
        LoosePop.anchoredPosition = new Vector2(0, 0);
        Tint.Show();
        MainCam.GetComponent<SuperBlur.SuperBlurFast>().enabled = true;
        MainCam.GetComponent<AmplifyColorEffect>().enabled = false;
    }


    /// <summary>
    /// Reloads without crediting SweetBounty, so the sweets Start took from the pool are not paid
    /// out.
    /// </summary>
    public void ExitToMainMenu()
    {
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Stored "Sweets" of 10 with a bounty of 3 becomes 13 before scene 0 loads.
    /// </summary>
    public void Winner()
    {
        int newSweets = PlayerPrefs.GetInt("Sweets") + SweetBounty;
        PlayerPrefs.SetInt("Sweets", newSweets);
        SceneManager.LoadScene(0);
    }

    public void CloseSettings()
    {
        CloseAll();
    }


    /// <summary>
    /// Brings back the HUD only. Popups and camera effects are not touched, so it suits a state
    /// where none is open.
    /// </summary>
    public void ShowAll()
    {
        SettingsBtn.anchoredPosition = new Vector2(-33, -33);
        MainBtn.Show();
        FightBtn.Show();
        Tint.Hide();
        Round.anchoredPosition = new Vector2(-45, -60);
        BotBar.anchoredPosition = new Vector2(0, 23);
        TopBar.anchoredPosition = new Vector2(-215, -23);
        AllowControls = true;
    }

    public void ShowWelcome()
    {
        WelcomePop.anchoredPosition = new Vector2(0, 0);
        Tint.Show();
        TopBar.anchoredPosition = new Vector2(9999, 0);
        AllowControls = false;
    }

    /// <summary>
    /// BotBar and SettingsBtn stay in place, unlike in the Open methods.
    /// </summary>
    public void ShowResults()
    {
        MainBtn.Hide();
        FightBtn.Hide();
        Round.anchoredPosition = new Vector2(9999, 0);
        TopBar.anchoredPosition = new Vector2(9999, 0);
        Tint.Show();
        AllowControls = false;
    }

    /// <summary>
    /// AllowControls and the tint are left unchanged.
    /// </summary>
    public void HideControls()
    {
        MainBtn.Hide();
        FightBtn.Hide();
        SettingsBtn.anchoredPosition = new Vector2(9999, 0);
    }

    public void OpenMain()
    {
        MainBtn.Hide();
        FightBtn.Hide();
        Round.anchoredPosition = new Vector2(9999, 0);
        SettingsBtn.anchoredPosition = new Vector2(9999, 0);
        TopBar.anchoredPosition = new Vector2(9999, 0);
        Closer.anchoredPosition = new Vector2(0, 0);
        Tint.Show();
        MainPop.anchoredPosition = new Vector2(0, 0);
        // The widget is filled after the popup is moved on screen.
        MainPop.GetComponent<MainPopVidget>().FormVidget();
        MainCam.GetComponent<SuperBlur.SuperBlurFast>().enabled = true;
        MainCam.GetComponent<AmplifyColorEffect>().enabled = false;
        AllowControls = false;
    }


    public void OpenSettings()
    {
        MainBtn.Hide();
        FightBtn.Hide();
        Round.anchoredPosition = new Vector2(9999, 0);
        TopBar.anchoredPosition = new Vector2(9999, 0);
        BotBar.anchoredPosition = new Vector2(9999, 0);
        SettingsBtn.anchoredPosition = new Vector2(9999, 0);
        Closer.anchoredPosition = new Vector2(0, 0);
        Tint.Show();
        SettingsPop.anchoredPosition = new Vector2(0, 0);
        MainCam.GetComponent<SuperBlur.SuperBlurFast>().enabled = true;
        MainCam.GetComponent<AmplifyColorEffect>().enabled = false;
        AllowControls = false;
    }

    public void OpenPlayers()
    {
        TopBar.anchoredPosition = new Vector2(9999, 0);
        MainBtn.Hide();
        FightBtn.Hide();
        Round.anchoredPosition = new Vector2(9999, 0);
        SettingsBtn.anchoredPosition = new Vector2(9999, 0);
        Closer.anchoredPosition = new Vector2(0, 0);
        Tint.Show();
        PlayersPop.anchoredPosition = new Vector2(0, 0);
        PlayersPop.GetComponent<PlayersVidget>().FormVidget();
        MainCam.GetComponent<SuperBlur.SuperBlurFast>().enabled = true;
        MainCam.GetComponent<AmplifyColorEffect>().enabled = false;
        AllowControls = false;
    }


    public void OpenChess(ChessLogic Logic)
    {
        TopBar.anchoredPosition = new Vector2(9999, 0);
        MainBtn.Hide();
        FightBtn.Hide();
        Round.anchoredPosition = new Vector2(9999, 0);
        // The widget is filled from Logic before the popup is placed on screen.
        ChessPop.GetComponent<ChessPopVidget>().FormVidget(Logic);
        SettingsBtn.anchoredPosition = new Vector2(9999, 0);
        Closer.anchoredPosition = new Vector2(0, 0);
        Tint.Show();
        ChessPop.anchoredPosition = new Vector2(0, 0);
        MainCam.GetComponent<SuperBlur.SuperBlurFast>().enabled = true;
        MainCam.GetComponent<AmplifyColorEffect>().enabled = false;
        AllowControls = false;

    }

    /// <summary>
    /// WelcomePop, WinPop and LoosePop are not moved here, so they stay where their Show methods
    /// put them.
    /// </summary>
    public void CloseAll()
    {
        MainBtn.Show();
        FightBtn.Show();
        Round.anchoredPosition = new Vector2(-45, -60);
        Closer.anchoredPosition = new Vector2(0, 9999);
        SettingsBtn.anchoredPosition = new Vector2(-33, -33);
        SettingsPop.anchoredPosition = new Vector2(9999, 0);
        BotBar.anchoredPosition = new Vector2(0, 23);
        Tint.Hide();
        TopBar.anchoredPosition = new Vector2(-215, -23);
        PlayersPop.anchoredPosition = new Vector2(0, 9999);
        MainPop.anchoredPosition = new Vector2(0, 9999);
        ChessPop.anchoredPosition = new Vector2(0, 9999);
        // Reverses the camera switch that each Open method makes.
        MainCam.GetComponent<SuperBlur.SuperBlurFast>().enabled = false;
        MainCam.GetComponent<AmplifyColorEffect>().enabled = true;
        AllowControls = true;
    }




    // Update is called once per frame
    public void Update () {
	
	}
}
