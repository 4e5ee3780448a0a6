/*
 * Shows and hides the on-screen controls and swaps camera effects between play and menu views.
 * Start records the controls' start positions. HideExtras pushes the controls offscreen and blurs
 * the view, and RecoverExtras moves them back to the recorded positions and restores the play
 * effects. Both Start and RecoverExtras place the exit button according to the PortalUnlocked
 * preference, and the heal button is shown only while slot 41 holds healing items.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.PostProcessing;

public class UIController : MonoBehaviour
{
    public RectTransform JumpBtn;
    public RectTransform InfoBtn;
    public RectTransform Stick1;
    public RectTransform Stick2;
    public RectTransform Yarl;
    public RectTransform Heal;

    public RectTransform HpWrapper;
    public RectTransform EnemyHpWrapper;

    public RectTransform Build;
    public RectTransform Exit;

    public RectTransform DisconnectWindow;
    
    public Vector3 JumpBtnStartPos;
    public Vector3 InventoryBtnStartPos;
    public Vector3 InfoBtnStartPos;
    public Vector3 Stick1StartPos;
    public Vector3 HpWrapperStartPos;
    public Vector3 Stick2StartPos;
    public Vector3 ExitStartPos;
    public Vector3 YarlStartPos;
    public Vector3 HealStartPos;
    public Vector3 BuildStartPos;

    public AllSlotsData AllData;

    public TextMeshProUGUI HealNum;
    public Image HealSprite;

    public FaderOut Fader;
    private bool IsTryingReconnect = false;
    
    private void Start()
    {
        // RecoverExtras moves controls back to the positions captured here, so Start must run
        // before any HideExtras call.
        YarlStartPos = Yarl.localPosition;
        InfoBtnStartPos = this.InfoBtn.localPosition;
        Stick1StartPos = Stick1.localPosition;
        Stick2StartPos = Stick2.localPosition;
        HpWrapperStartPos = HpWrapper.localPosition;
        ExitStartPos = Exit.localPosition;
        JumpBtnStartPos = JumpBtn.localPosition;
        
        Camera.main.GetComponent<SuperBlur.SuperBlurFast>().enabled = false;

        // Post-processing is kept only in the Darkwood scene.
        if (SceneManager.GetActiveScene().name != "Darkwood")
        {
            Camera.main.GetComponent<PostProcessingBehaviour>().enabled = false;
        }
        
        // Only the exact stored string True shows the exit button; any other value, or none, parks
        // it 9999 units to the right.
        if (PlayerPrefs.GetString("PortalUnlocked") == "True")
        {
            Exit.anchoredPosition = new Vector3(-20, -40, 0);
        }
        else
        {
            Exit.anchoredPosition = new Vector3(9999, -40, 0);
        }
    }

    /// <summary>
    /// Controls are moved to x 300, x 9999 or y 9999 rather than disabled, so RecoverExtras can put
    /// them back by position alone.
    /// </summary>
    public void HideExtras()
    {
        this.InfoBtn.localPosition = new Vector3(300, 0, 0);
        
        Stick1.localPosition = new Vector3(300, 0, 0);
        Stick2.localPosition = new Vector3(300, 0, 0);
        Heal.localPosition = new Vector3(300, 0, 0);
        HpWrapper.localPosition = new Vector3(9999, 0, 0);
        EnemyHpWrapper.localPosition = new Vector3(9999, 0, 0);
        Yarl.localPosition = new Vector3(0, 9999, 0);
        Build.localPosition = new Vector3(0, 9999, 0);
        Exit.localPosition = new Vector3(0, 9999, 0);
        JumpBtn.localPosition = new Vector3(0, 9999, 0);
       
        Camera.main.GetComponent<SuperBlur.SuperBlurFast>().enabled = true;
        Camera.main.GetComponent<AmplifyColorEffect>().enabled = false;
        Camera.main.GetComponent<PostProcessingBehaviour>().enabled = false;
    }

    public void RecoverExtras()
    {
        this.InfoBtn.localPosition = InfoBtnStartPos;
        Stick1.localPosition = Stick1StartPos;
        Stick2.localPosition = Stick2StartPos;
        Yarl.localPosition = YarlStartPos;        
        JumpBtn.localPosition = JumpBtnStartPos;
        Heal.localPosition = HealStartPos;
        // UpdateHealBtn runs after Heal is placed, so an empty healing slot moves the button back
        // off to x 300.
        UpdateHealBtn();
        HpWrapper.localPosition = HpWrapperStartPos;
        
        // The enemy hp bar returns to the origin, not to a saved position.
        EnemyHpWrapper.localPosition = new Vector3(0, 0, 0);
        
        Camera.main.GetComponent<SuperBlur.SuperBlurFast>().enabled = false;
        Camera.main.GetComponent<AmplifyColorEffect>().enabled = true;
        // Post-processing is switched off here, then back on only in Darkwood.
        Camera.main.GetComponent<PostProcessingBehaviour>().enabled = false;

        if (SceneManager.GetActiveScene().name == "Darkwood")
        {
            Camera.main.GetComponent<PostProcessingBehaviour>().enabled = true;
        }
        
        if (PlayerPrefs.GetString("PortalUnlocked") == "True")
        {
            Exit.anchoredPosition = new Vector3(-20, -40, 0);
        }
        else
        {
            Exit.anchoredPosition = new Vector3(9999, -40, 0);
        }
    }

    public void UpdateHealBtn()
    {
        // Slot 41 is treated as the healing slot. For example, Type Healing with Quantity 3 shows
        // the button with 3, while Healing with Quantity 0 falls to the else branch.
        if (AllData.AllSlotsItems[41].Type == "Healing" && AllData.AllSlotsItems[41].Quantity > 0)
        {
            Heal.localPosition = HealStartPos;
            HealNum.text = AllData.AllSlotsItems[41].Quantity.ToString();
            HealSprite.sprite = AllData.AllSlotsItems[41].ItemSprite;
        }
        else
        {
            // The slot is marked Empty before CleanupEmptySlots runs, whatever type it held.
            AllData.AllSlotsItems[41].Type = "Empty";
            AllData.CleanupEmptySlots();
            Heal.localPosition = new Vector3(300, 0, 0);
            HealNum.text = "";
        }
    }

    public void ServerDisconnect()
    {
        // The disconnect window is shown by moving it to the origin.
        DisconnectWindow.localPosition = new Vector3(0, 0, 0);
    }

    public void OkayGo()
    {
        IsTryingReconnect = true;
    }

    void FinishCam()
    {
        // Maps the current scene to an island number for the fader; any other scene name does
        // nothing.
        switch (SceneManager.GetActiveScene().name)
        {
            case "Beach":
                Fader.GoToIsland(1); 
                break;
            case "IslandA":
                Fader.GoToIsland(2); 
                break;
            case "IslandB":
                Fader.GoToIsland(3);
                break;
            case "Darkwood":
                Fader.GoToIsland(4);
                break;
        }
    }
}
