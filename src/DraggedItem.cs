/*
 * Moves a floating item icon with the pointer during an inventory drag, highlights the slot under
 * it and, on release, routes the drop to the right container. MakeDrag starts a drag from a source
 * slot code. Update then resolves a target code each frame and, once the left button is up,
 * dispatches on the source and target codes to the backpack, chest, loot, smeltery, fireplace,
 * tool or action handlers. It then redraws the open lists. All slots share one code space: below
 * 100 backpack, 100/200/300 actions, 500–503 smeltery or fireplace, 601 tool, 700+ chest, 800+
 * loot.
 */
using UnityEngine;
using UnityEngine.UI;

public class DraggedItem : MonoBehaviour
{
    public bool IsDragged;
    public InventoryScreen BackpackScreen;
    public RectTransform Border;
    /// <summary>
    /// Target code found this frame. It is 9999 while nothing is in range and is then replaced by
    /// SlotFrom, so an empty drop goes back to the source.
    /// </summary>
    public int SlotToDrop;
    /// <summary>
    /// Source code set by MakeDrag, in the same code space as SlotToDrop.
    /// </summary>
    public int SlotFrom;
    public ResourceControl ResControl;
    public ChestWrapper Chest;
    public LootWrapper Loot;
    public SmelteryWrapper Smeltery;
    public FireplaceWrapper Fireplace;
    public Sprite BorderSimple;
    public Sprite BorderFuel;
    public RectTransform Action1;
    public RectTransform Action2;
    public RectTransform Action3;
    public RectTransform ToolSlot;
    /// <summary>
    /// These flags decide which containers are hit-tested during the drag and which lists are
    /// redrawn after a drop.
    /// </summary>
    public bool IsChest;
    public bool IsTool;
    public bool IsSmeltery;
    public bool IsFireplace;
    public bool IsLoot;
    public AudioUiController AudioUiCtrl;
    void Start()
    {

    }

    void Update()
    {
        if (IsDragged == true)
        {
            // The icon follows the pointer 20 px above it. Targets are tested in a fixed order,
            // and each hit overwrites SlotToDrop, so when several are in range the last tested
            // wins: backpack, chest, loot, actions, tool, then smeltery and fireplace.
            GetComponent<RectTransform>().position = new Vector3 (Input.mousePosition.x, Input.mousePosition.y +20, Input.mousePosition.z);
            SlotToDrop = 9999;
            for (int i = 0; i < BackpackScreen.Items.Length; i++)
            {
                // A slot counts as hovered when the icon centre is within 59 units of its centre;
                // the tool slot uses 100 instead.
                if (Vector3.Distance(GetComponent<RectTransform>().position, BackpackScreen.Items[i].GetComponent<RectTransform>().position) <= 59)
                {
                    Border.GetComponent<Image>().sprite = BorderSimple;
                    Border.GetComponent<RectTransform>().sizeDelta = new Vector2(133, 133);
                    Border.position = BackpackScreen.Items[i].GetComponent<RectTransform>().position;
                    SlotToDrop = i;
                }
            }
            if (IsChest)
            {
                for(int i = 0; i < Chest.ChestItems.Length; i++)
                {
                    if (Vector3.Distance(GetComponent<RectTransform>().position, Chest.ChestItems[i].GetComponent<RectTransform>().position) <= 59)
                    {
                        Border.GetComponent<Image>().sprite = BorderSimple;
                        Border.GetComponent<RectTransform>().sizeDelta = new Vector2(133, 133);
                        Border.position = Chest.ChestItems[i].GetComponent<RectTransform>().position;
                        // Chest slot i becomes 700 + i, so i = 2 gives 702; loot uses 800 + i the
                        // same way.
                        SlotToDrop = 700 + i;
                    }
                }
            }
            if (IsLoot)
            {
                for (int i = 0; i < Loot.ChestItems.Length; i++)
                {
                    if (Vector3.Distance(GetComponent<RectTransform>().position, Loot.ChestItems[i].GetComponent<RectTransform>().position) <= 59)
                    {
                        Border.GetComponent<Image>().sprite = BorderSimple;
                        Border.GetComponent<RectTransform>().sizeDelta = new Vector2(133, 133);
                        Border.position = Loot.ChestItems[i].GetComponent<RectTransform>().position;
                        SlotToDrop = 800 + i;
                    }
                }
            }
            // An action accepts the drop only while its ItemActions reports Available, and it uses
            // a smaller 80-unit border.
            if (Vector3.Distance(GetComponent<RectTransform>().position, Action1.position) <= 59 && Action1.GetComponent<ItemActions>().Available == true)
            {
                Border.GetComponent<Image>().sprite = BorderSimple;
                Border.GetComponent<RectTransform>().sizeDelta = new Vector2(80, 80);
                Border.position = Action1.position;
                SlotToDrop = 100;
            }
            if (Vector3.Distance(GetComponent<RectTransform>().position, Action2.position) <= 59 && Action2.GetComponent<ItemActions>().Available == true)
            {
                Border.GetComponent<Image>().sprite = BorderSimple;
                Border.GetComponent<RectTransform>().sizeDelta = new Vector2(80, 80);
                Border.position = Action2.position;
                SlotToDrop = 200;
            }
            if (Vector3.Distance(GetComponent<RectTransform>().position, Action3.position) <= 59 && Action3.GetComponent<ItemActions>().Available == true)
            {
                Border.GetComponent<Image>().sprite = BorderSimple;
                Border.GetComponent<RectTransform>().sizeDelta = new Vector2(80, 80);
                Border.position = Action3.position;
                SlotToDrop = 300;
            }
            // The tool slot keeps whichever border sprite the last hit set; only the border's size
            // and position change.
            if (IsTool && Vector3.Distance(GetComponent<RectTransform>().position, ToolSlot.position) <= 100)
            {
                Border.GetComponent<RectTransform>().sizeDelta = new Vector2(160, 160);
                Border.position = ToolSlot.position;
                SlotToDrop = 601;
            }
            if (IsSmeltery)
            {
                if (Vector3.Distance(GetComponent<RectTransform>().position, Smeltery.FuelSlot.transform.position) <= 59)
                {
                    // Fuel slots get their own sprite and a 170 border. The smeltery and fireplace
                    // share codes 500–503, and the IsSmeltery and IsFireplace flags tell them
                    // apart.
                    Border.GetComponent<Image>().sprite = BorderFuel;
                    Border.GetComponent<RectTransform>().sizeDelta = new Vector2(170, 170);
                    Border.position = Smeltery.FuelSlot.transform.position;
                    SlotToDrop = 500;
                }
                if (Vector3.Distance(GetComponent<RectTransform>().position, Smeltery.Slot1.transform.position) <= 59)
                {
                    Border.GetComponent<Image>().sprite = BorderSimple;
                    Border.GetComponent<RectTransform>().sizeDelta = new Vector2(133, 133);
                    Border.position = Smeltery.Slot1.transform.position;
                    SlotToDrop = 501;
                }
                if (Vector3.Distance(GetComponent<RectTransform>().position, Smeltery.Slot2.transform.position) <= 59)
                {
                    Border.GetComponent<Image>().sprite = BorderSimple;
                    Border.GetComponent<RectTransform>().sizeDelta = new Vector2(133, 133);
                    Border.position = Smeltery.Slot2.transform.position;
                    SlotToDrop = 502;
                }
                if (Vector3.Distance(GetComponent<RectTransform>().position, Smeltery.Slot3.transform.position) <= 59)
                {
                    Border.GetComponent<Image>().sprite = BorderSimple;
                    Border.GetComponent<RectTransform>().sizeDelta = new Vector2(133, 133);
                    Border.position = Smeltery.Slot3.transform.position;
                    SlotToDrop = 503;
                }
            }
            if (IsFireplace)
            {
                if (Vector3.Distance(GetComponent<RectTransform>().position, Fireplace.FuelSlot.transform.position) <= 59)
                {
                    Border.GetComponent<Image>().sprite = BorderFuel;
                    Border.GetComponent<RectTransform>().sizeDelta = new Vector2(170, 170);
                    Border.position = Fireplace.FuelSlot.transform.position;
                    SlotToDrop = 500;
                }
                if (Vector3.Distance(GetComponent<RectTransform>().position, Fireplace.Slot1.transform.position) <= 59)
                {
                    Border.GetComponent<Image>().sprite = BorderSimple;
                    Border.GetComponent<RectTransform>().sizeDelta = new Vector2(133, 133);
                    Border.position = Fireplace.Slot1.transform.position;
                    SlotToDrop = 501;
                }
                if (Vector3.Distance(GetComponent<RectTransform>().position, Fireplace.Slot2.transform.position) <= 59)
                {
                    Border.GetComponent<Image>().sprite = BorderSimple;
                    Border.GetComponent<RectTransform>().sizeDelta = new Vector2(133, 133);
                    Border.position = Fireplace.Slot2.transform.position;
                    SlotToDrop = 502;
                }
                if (Vector3.Distance(GetComponent<RectTransform>().position, Fireplace.Slot3.transform.position) <= 59)
                {
                    Border.GetComponent<Image>().sprite = BorderSimple;
                    Border.GetComponent<RectTransform>().sizeDelta = new Vector2(133, 133);
                    Border.position = Fireplace.Slot3.transform.position;
                    SlotToDrop = 503;
                }
            }
            // With no target in range, the border goes to 9999 and the target becomes the source,
            // so the release handlers see a drop back onto the starting slot.
            if (SlotToDrop == 9999)
            {
                Border.position = new Vector3(9999, 9999, 0);
                SlotToDrop = SlotFrom;
            }
        }
        else
        {
            // While not dragging, both the icon and the border are placed at 9999 every frame.
            GetComponent<RectTransform>().position = new Vector3(9999, 9999, 0);
            Border.position = new Vector3(9999, 9999, 0);
        }
        // Release is polled: the first frame with the left button up while dragging performs the
        // drop once, because IsDragged is cleared at the end.
        if (Input.GetMouseButton(0) == false && IsDragged == true)
        {
            // For a drop onto a backpack slot, the source code picks the handler; for example,
            // SlotFrom 703 with SlotToDrop 4 calls Chest.TryToSwap(703, 4).
            if (SlotToDrop < 100)
            {
                if (SlotFrom < 100)
                {
                    AudioUiCtrl.ItemPlay();
                    BackpackScreen.SwapItems(SlotFrom, SlotToDrop);
                }
                if (SlotFrom == 601)
                {
                    AudioUiCtrl.Stop();
                    AudioUiCtrl.ItemPlay();
                    BackpackScreen.TryToSwapTool(SlotFrom, SlotToDrop);
                }
                if (SlotFrom == 602)
                {
                    AudioUiCtrl.ItemPlay();
                    BackpackScreen.TryToTakeLoot(SlotFrom, SlotToDrop);
                }
                if (SlotFrom == 603)
                {
                    AudioUiCtrl.ItemPlay();
                    BackpackScreen.TryToTakeLoot(SlotFrom, SlotToDrop);
                }
                if (SlotFrom == 604)
                {
                    AudioUiCtrl.ItemPlay();
                    BackpackScreen.TryToTakeLoot(SlotFrom, SlotToDrop);
                }
                if (SlotFrom >= 700 && SlotFrom < 799)
                {
                    AudioUiCtrl.ItemPlay();
                    Chest.TryToSwap(SlotFrom, SlotToDrop);
                }
                if (SlotFrom >= 800 && SlotFrom < 899)
                {
                    AudioUiCtrl.ItemPlay();
                    Loot.TryToSwap(SlotFrom, SlotToDrop);
                }
            }
            // A backpack item dropped on the tool slot goes through TryToSwapTool, and no sound is
            // played here.
            if (SlotToDrop == 601 && SlotFrom < 100)
            {
                BackpackScreen.TryToSwapTool(SlotFrom, SlotToDrop);
            }
            // Each action target plays its sound for any source, but PerformAction runs only when
            // the source is a backpack index.
            if (SlotToDrop == 100)
            {
                AudioUiCtrl.RemoveItemPlay();
                if (SlotFrom < 100)
                {
                    Action1.GetComponent<ItemActions>().PerformAction(SlotFrom);
                }
            }
            if (SlotToDrop == 200)
            {
                AudioUiCtrl.ItemPlay();
                if (SlotFrom < 100)
                {
                    Action2.GetComponent<ItemActions>().PerformAction(SlotFrom);
                }
            }
            if (SlotToDrop == 300)
            {
                AudioUiCtrl.EatPlay();
                if (SlotFrom < 100)
                {
                    Action3.GetComponent<ItemActions>().PerformAction(SlotFrom);
                }
            }
            // Chest and loot targets pass both codes unchanged to that container's TryToSwap.
            if (SlotToDrop >= 700 && SlotToDrop < 790)
            {
                AudioUiCtrl.ItemPlay();
                Chest.TryToSwap(SlotFrom, SlotToDrop);
            }
            if (SlotToDrop >= 800 && SlotFrom < 899)
            {
                AudioUiCtrl.ItemPlay();
                Loot.TryToSwap(SlotFrom, SlotToDrop);
            }

            if(IsSmeltery)
            {
                // The swap runs when the target is 500 or above and the source is a backpack
                // index, or the reverse, or both are 500 or above. FormList redraws the panel
                // regardless of the outcome.
                if ((SlotToDrop >= 500 && SlotFrom < 100) || (SlotToDrop < 100 && SlotFrom >= 500) || (SlotToDrop >= 500 && SlotFrom >= 500))
                {
                    AudioUiCtrl.ItemPlay();
                    Smeltery.TryToSwap(SlotFrom, SlotToDrop);
                }
                Smeltery.FormList();
            }
            if (IsFireplace)
            {
                if ((SlotToDrop >= 500 && SlotFrom < 100) || (SlotToDrop < 100 && SlotFrom >= 500) || (SlotToDrop >= 500 && SlotFrom >= 500))
                {
                    AudioUiCtrl.ItemPlay();
                    Fireplace.TryToSwap(SlotFrom, SlotToDrop);
                }
                Fireplace.FormList();
            }

            // The backpack is redrawn after every drop; the other lists are redrawn only when
            // their flag is set.
            BackpackScreen.FormList();

            if (IsChest)
            {
                AudioUiCtrl.ItemPlay();
                Chest.FormList();
            }
            if (IsLoot)
            {
                AudioUiCtrl.ItemPlay();
                Loot.FormList(Loot.ChestIndex);
            }
            if (IsTool)
            {
                ResControl.FormList();
            }

            // Ends the drag and deactivates all three actions; another MakeDrag is needed to start
            // the next drag.
            IsDragged = false;
            Action1.GetComponent<ItemActions>().Deactivate();
            Action2.GetComponent<ItemActions>().Deactivate();
            Action3.GetComponent<ItemActions>().Deactivate();
        }
    }

    /// <summary>
    /// IndexOfSlot is the source slot code, and Index selects the icon sprite from
    /// SpritesAndTitles.ItemSprites on the inventory data object.
    /// </summary>
    public void MakeDrag(int Index, int IndexOfSlot)
    {
        SlotFrom = IndexOfSlot;
        IsDragged = true;
        GetComponent<Image>().sprite = BackpackScreen.InvData.GetComponent<SpritesAndTitles>().ItemSprites[Index];
    }
}
