/*
 * Drives a set of popup panels that share one CanvasGroup, a tint and a Closer. Most Open methods
 * activate their panel or panels, move them from a parking height near 9999 to on-screen
 * coordinates, set the group alpha to 1, show the tint and Closer, hide UI extras and clear
 * AllowInteraction. CloseAll undoes this for every panel field, stops UI audio, restores extras,
 * sets AllowInteraction again and calls AllSlotsData.SaveToPrefs. Paired layouts put the inventory
 * on the left at x -280 and the partner panel on the right at x 280 or 290.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class InteractionControl : MonoBehaviour
{
    /// <summary>
    /// Every Open method sets this false, and only CloseAll sets it true, so it stays false for as
    /// long as any popup is up.
    /// </summary>
    public bool AllowInteraction = true;
    /// <summary>
    /// A panel counts as hidden when it is both deactivated and parked far above the view; opening
    /// it moves it back to near the origin.
    /// </summary>
    public RectTransform DialogV, PostboxV, MessageV, EnemyInfoV, AltarV, TransmogV, EnchantV, InfoV, InventoryV, LootV, AnvilV, CampfireV, FurnanceV, SharpenV, LibraryV, StorageV, SewV, WorkbenchV, BuildV, PortalV, Closer, EquipmentV;
    public TintControl Tint;
    public PlaceControl Place;
    public UIController UiControl;

    public AudioUiController AudioUiCtrl;
    public Bh_Shower Bh;
    public CanvasGroup PopsGroup;
    public TipHandler TipSkeletonInfo;

    /// <summary>
    /// Fetched from the same GameObject in Start. CloseAll calls SaveToPrefs on it, so it must be
    /// present before the first close.
    /// </summary>
    AllSlotsData AllSlots;

    /// <summary>
    /// Seconds added up in Update since the component started. CloseAll plays the close sound only
    /// once this passes 1.0, so the startup CloseAll at 0.1 seconds stays silent.
    /// </summary>
    float StartTimer = 0.0f;

    void Start ()
    {
        AllSlots = GetComponent<AllSlotsData>();
        // Delayed call. Until it fires, every panel except InfoV keeps the position and active
        // state set in the scene.
        Invoke("CloseAll",0.1f);
        InfoV.localPosition = new Vector3(0, 9999, 0);
    }
    void Update()
    {
        StartTimer+= Time.deltaTime;
    }
	
     /// <summary>
     /// Tween callback that ends the pulse started in OpenBackpack by easing the popup group back
     /// to scale 1 over 0.15 seconds.
     /// </summary>
     public void Goback() // Return popups to normal scale
      {
        PopsGroup.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f).SetEase(Ease.InOutSine);
      }

	public void OpenBackpack() // Open inventory popup
    {	
      // Kills any running tween on the group so that a quick second open restarts the pulse
      // instead of stacking a new one on top. The group grows to 1.02 in 0.06 seconds, and Goback
      // then returns it to 1.
      PopsGroup.transform.DOKill();
      PopsGroup.transform.DOScale(new Vector3(1.02f, 1.02f, 1.02f), 0.06f).SetEase(Ease.OutSine).OnComplete(Goback);
	 
	  InventoryV.gameObject.SetActive(true);
      EquipmentV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
      Tint.Show();
	  Closer.localPosition=new Vector3(0, 0, 0);

      // Here the inventory sits at x -220, not -280 as in the other paired layouts, and the
      // equipment panel is centered beside it.
      InventoryV.localPosition=new Vector3(-220, 0, 0);
      EquipmentV.localPosition=new Vector3(0, 0, 0);
	  UiControl.HideExtras();

        AllowInteraction=false;
    }

     public void OpenMessage(string MessageType) // Open message popup
    {
      MessageV.gameObject.SetActive(true);
      MessageV.GetComponent<RectTransform>().localPosition=new Vector3(0, 0, 0);
      // The message type string is passed through unchanged, and MessageVidget builds its content
      // from it.
      MessageV.GetComponent<MessageVidget>().FormVidget(MessageType);

      PopsGroup.alpha = 1f;
      Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

	  UiControl.HideExtras();
        AllowInteraction=false;
    }

     public void OpenDialog() // Open dialog popup
    {
      DialogV.gameObject.SetActive(true);
      DialogV.GetComponent<RectTransform>().localPosition=new Vector3(0, 0, 0);
       DialogV.GetComponent<DialogVidget>().FormVidget();

      PopsGroup.alpha = 1f;
      Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

	  UiControl.HideExtras();
        AllowInteraction=false;
    }

     /// <summary>
     /// This method shows neither the tint nor the Closer. It calls RecoverExtras instead of
     /// HideExtras, so the extras stay visible while placing. Nam and Ind go straight to
     /// PlaceControl.OpenBuildVidget.
     /// </summary>
     public void OpenBuildVidget(string Nam, int Ind) // Open building placement widget
    {
	  BuildV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
       Place.GetComponent<RectTransform>().localPosition=new Vector3(0, 0, 0);
	   Place.OpenBuildVidget(Nam, Ind);

	  UiControl.RecoverExtras();
        AllowInteraction=false;
    }

    /// <summary>
    /// The order at the end matters. Audio stops before the optional bubble sound, then extras are
    /// restored, AllowInteraction is reset and slot data is saved. Every close, including the one
    /// inside OpenLoot, therefore ends with SaveToPrefs.
    /// </summary>
    public void CloseAll() // Close all open windows and popups
    {
      PopsGroup.alpha = 0f;
      Tint.Hide();
	  Closer.localPosition=new Vector3(0, 9999, 0);
      InventoryV.localPosition=new Vector3(0, 9999, 0);
      CampfireV.localPosition=new Vector3(0, 9999, 0);
      StorageV.localPosition=new Vector3(0, 9999, 0);
	  FurnanceV.localPosition=new Vector3(0, 9999, 0);
	  BuildV.localPosition=new Vector3(0, 9999, 0);
	  AnvilV.localPosition=new Vector3(0, 9999, 0);
	  LibraryV.localPosition=new Vector3(0, 9999, 0);
	  SharpenV.localPosition=new Vector3(0, 9999, 0);
	  LootV.localPosition=new Vector3(0, 9999, 0);
	  PostboxV.localPosition=new Vector3(0, 9999, 0);
	  EnemyInfoV.localPosition=new Vector3(0, 9999, 0);
	  TransmogV.localPosition=new Vector3(0, 9999, 0);
	  EnchantV.localPosition=new Vector3(0, 9999, 0);
	  AltarV.localPosition=new Vector3(0, 9999, 0);
	  EquipmentV.localPosition=new Vector3(0, 9999, 0);
	  MessageV.localPosition=new Vector3(0, 9999, 0);
	  DialogV.localPosition=new Vector3(0, 9990, 0);
	  InfoV.localPosition=new Vector3(0, 9999, 0);
      DialogV.gameObject.SetActive(false);
      InventoryV.gameObject.SetActive(false);
      PostboxV.gameObject.SetActive(false);
      EnemyInfoV.gameObject.SetActive(false);
      TransmogV.gameObject.SetActive(false);
      AltarV.gameObject.SetActive(false);
      EnchantV.gameObject.SetActive(false);
      InfoV.gameObject.SetActive(false);
      LootV.gameObject.SetActive(false);
      AnvilV.gameObject.SetActive(false);
      CampfireV.gameObject.SetActive(false);
      FurnanceV.gameObject.SetActive(false);
      SharpenV.gameObject.SetActive(false);
      StorageV.gameObject.SetActive(false);
      WorkbenchV.gameObject.SetActive(false);
      BuildV.gameObject.SetActive(false);
      LibraryV.gameObject.SetActive(false);
      SewV.gameObject.SetActive(false);
      PortalV.gameObject.SetActive(false);
      EquipmentV.gameObject.SetActive(false);
      MessageV.gameObject.SetActive(false);
       // Hides the element that OpenInfo shows with Bh.Show.
       Bh.Hide();
	    SewV.localPosition=new Vector3(0, 9999, 0);
      WorkbenchV.localPosition=new Vector3(0, 9999, 0);
      PortalV.localPosition=new Vector3(0, 9999, 0);
	  // Parks the placement widget in the same way, which undoes OpenBuildVidget.
	  Place.GetComponent<RectTransform>().localPosition=new Vector3(0, 9999, 0);// Hide interface
	  // LootVidget.Close runs on every close, even when no loot popup was opened.
	  LootV.GetComponent<LootVidget>().Close();
	  AudioUiCtrl.Stop();
      // Skips the button sound during the first second, which covers the close scheduled from
      // Start.
      if(StartTimer>1.0f){
      AudioUiCtrl.BtnBubblePlay();}
	  UiControl.RecoverExtras();

      AllowInteraction=true;

       AllSlots.SaveToPrefs();

    }

     public void OpenCampfire() // Open craft campfire popup
    {
	  InventoryV.gameObject.SetActive(true);
      CampfireV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
      Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

      InventoryV.localPosition=new Vector3(-280, 0, 0);
      // The campfire, altar, furnace and loot panels sit at x 290, while sharpen, enchant and
      // storage use 280.
      CampfireV.localPosition=new Vector3(290, 0, 0);
	  UiControl.HideExtras();

      AllowInteraction=false;
    }
     public void OpenAltar() // Open summon altar popup
    {
	  InventoryV.gameObject.SetActive(true);
      AltarV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
      Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

      InventoryV.localPosition=new Vector3(-280, 0, 0);
    AltarV.localPosition=new Vector3(290, 0, 0);
      AltarV.GetComponent<SummonVidget>().FormVidget();
	  UiControl.HideExtras();

      AllowInteraction=false;
    }
     public void OpenInfo() // Open info popup
    {
      InfoV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
      Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

      InfoV.localPosition=new Vector3(0, 0, 0);
         InfoV.GetComponent<InfoVidget>().FormVidget();
       // This is the only Open method that shows Bh. CloseAll hides it again.
       Bh.Show();
	  UiControl.HideExtras();

      AllowInteraction=false;
    }


     public void OpenEnemyInfo(WeaponManager Wpn, AbilitiesController Ablt) // Open enemy info popup
    {
      EnemyInfoV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
      Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

      EnemyInfoV.localPosition=new Vector3(0, 0, 0);
       EnemyInfoV.GetComponent<EnemyInfoVidget>().FormVidget(Wpn,Ablt);
	  UiControl.HideExtras();
      AllowInteraction=false;

      // Shows tip 31 only once: the string flag is written as "True" after the first showing. The
      // whole block is skipped when no TipHandler is assigned.
      if(TipSkeletonInfo!=null&&PlayerPrefs.GetString("CheckedSkeletonInfo")!="True")
        {
                TipSkeletonInfo.ShowTip(31);
                PlayerPrefs.SetString("CheckedSkeletonInfo", "True");
        }
    }


     public void OpenPostbox() // Open postbox popup
    {
      PostboxV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
      Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

     PostboxV.localPosition=new Vector3(0, 0, 0);
	  UiControl.HideExtras();

      AllowInteraction=false;
    }

     public void OpenLoot(int LootIndex, string _LootType) // Open loot popup
    {
      // Starts with CloseAll so that any other open panel is hidden first. That call also sets
      // AllowInteraction true, stops audio, may play the close sound and saves slot data before
      // the loot panel opens.
      CloseAll();
      InventoryV.gameObject.SetActive(true);
      LootV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
      Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

      InventoryV.localPosition=new Vector3(-280, 0, 0);
     LootV.localPosition=new Vector3(290, 0, 0);
       // The loot index and type are passed unchanged to LootVidget.FormVidget.
       LootV.GetComponent<LootVidget>().FormVidget(LootIndex, _LootType);
	  UiControl.HideExtras();

      AllowInteraction=false;
    }

     public void OpenLibrary() // Open library popup
    {
        LibraryV.gameObject.SetActive(true);
       PopsGroup.alpha = 1f;
      Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

     LibraryV.localPosition=new Vector3(0, 0, 0);
      LibraryV.GetComponent<LibraryVidget>().FormVidget();
      InventoryV.localPosition=new Vector3(-280, 0, 0);
	  UiControl.HideExtras();

      AllowInteraction=false;
    }

     public void OpenSharpen() // Open sharpen popup
    {
      SharpenV.gameObject.SetActive(true);
      InventoryV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
      Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

      InventoryV.localPosition=new Vector3(-280, 0, 0);
      SharpenV.localPosition=new Vector3(280, 0, 0);
      SharpenV.GetComponent<SharpenVidget>().FormVidget();
	  UiControl.HideExtras();

      AllowInteraction=false;
    }

     public void OpenEnchant() // Open enchant popup
    {
      InventoryV.gameObject.SetActive(true);
      EnchantV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
      Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

      InventoryV.localPosition=new Vector3(-280, 0, 0);

      EnchantV.localPosition=new Vector3(280, 0, 0);
      EnchantV.GetComponent<EnchantVidget>().FormVidget();
	  UiControl.HideExtras();

      AllowInteraction=false;
    }

     public void OpenFurnance() // Open craft furnance popup
    {
	  InventoryV.gameObject.SetActive(true);
      FurnanceV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
      Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

      InventoryV.localPosition=new Vector3(-280, 0, 0);
       FurnanceV.localPosition=new Vector3(290, 0, 0);
	   UiControl.HideExtras();

      AllowInteraction=false;
    }

     public void OpenTransmog() // Open transmog popup
    {
      TransmogV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
      Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

     TransmogV.localPosition=new Vector3(0, 0, 0);
      TransmogV.GetComponent<TransmogVidget>().FormVidget();
	  UiControl.HideExtras();

      AllowInteraction=false;
    }
     public void OpenAnvil() // Open repair popup
    {
	  AnvilV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
      Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

      AnvilV.localPosition=new Vector3(0, 0, 0);
       // The anvil panel is filled through a WorkbenchVidget component, the same type that
       // OpenWorkbenchReciepies uses.
       AnvilV.GetComponent<WorkbenchVidget>().FormVidget();
	   UiControl.HideExtras();

      AllowInteraction=false;
    }

     public void OpenStorage() // Open storage popup
    {
      InventoryV.gameObject.SetActive(true);
      StorageV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
      Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

      InventoryV.localPosition=new Vector3(-280, 0, 0);
     StorageV.localPosition=new Vector3(280, 0, 0);
	  UiControl.HideExtras();

      AllowInteraction=false;
    }
     public void OpenSewReciepies() // Open manufacture list popup
    {
	  SewV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
      Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

      SewV.localPosition=new Vector3(0, 0, 0);
	  UiControl.HideExtras();

      AllowInteraction=false;
    }
     public void OpenWorkbenchReciepies() // Open manufacture list popup
    {
	  WorkbenchV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
      Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

      WorkbenchV.localPosition=new Vector3(0, 0, 0);
       WorkbenchV.GetComponent<WorkbenchVidget>().FormVidget();
	  UiControl.HideExtras();

      AllowInteraction=false;
    }
       public void OpenBuild() // Open build popup
    {
      BuildV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
       Tint.Show();
      Closer.localPosition=new Vector3(0, 0, 0);

      BuildV.localPosition=new Vector3(0, 0, 0);
       BuildV.GetComponent<BuildVidget>().FormVidget();
	  UiControl.HideExtras();

      AllowInteraction=false;
    }

     public void OpenPortal() // Portals list popup
    {
      PortalV.gameObject.SetActive(true);
      PopsGroup.alpha = 1f;
     // Uses the portal variant of the tint, but CloseAll still clears it with Tint.Hide.
     Tint.ShowPortals();
      Closer.localPosition=new Vector3(0, 0, 0);

      PortalV.localPosition=new Vector3(0, 0, 0);
	  UiControl.HideExtras();

      AllowInteraction=false;
    }
}
