/*
 * Moves a floating item icon with the mouse while an inventory item is dragged, and decides where
 * it is dropped. StartDrag copies the sprite of a non-Empty slot and records that slot as
 * SlotFrom. From then on, each Update places the icon at the pointer and asks DetectOtherSlots
 * what lies beneath it. It highlights that target through Border, Tool, Split and Delete. On
 * release it hands SlotFrom and the target to AllSlots.TryToSwap, or calls Refresh when nothing
 * was hit. While no drag is active, Update keeps resetting all of these visuals.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DragVidget : MonoBehaviour
{
    /// <summary>
    /// True from a successful StartDrag until Update finds the left mouse button released.
    /// </summary>
    public bool IsDragged = false;
    public RectTransform Border;
    /// <summary>
    /// Target under the icon as found by DetectOtherSlots: a slot index, 555 for Split, 666 for
    /// Delete, or 9999 when nothing is in range.
    /// </summary>
    public int SlotToDrop = 0;
    public int SlotFrom = 0;
    public AllSlotsData AllSlots;
    public Canvas Canva;
    //Разобрать
    public RectTransform Delete;
    //Разделить
    public RectTransform Split;
    public RectTransform Tool;

    public InventoryVidget Inventory;

    public Sprite RectBorder;
    public Sprite CircBorder;
    public Sprite FuelBorder;
    public Sprite RelicBorder;
    void Start()
    {
        
    }

    void Update()
    {
       
        if (IsDragged)
        {
            Vector2 pos;
            // The pointer is raised 40 pixels before conversion, so the icon is drawn above the
            // cursor.
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y + 40f, Input.mousePosition.z);
            // The screen point is converted into this transform's local space with the main
            // camera, then back to world space on the next line to place the icon.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, mousePos, Camera.main, out pos);

            GetComponent<RectTransform>().position = transform.TransformPoint(pos);
            // The border is parked at x 9999 first, so it only shows where a valid slot is found
            // below.
            Border.position = new Vector3(9999f, 0f, 0f);            
            SlotToDrop = DetectOtherSlots();
            // The 300 bound keeps the Split and Delete codes, and any slot index from 300 up, from
            // getting the border.
            if (SlotToDrop != 9999 && SlotToDrop < 300)
            {
                Border.position = AllSlots.AllSlots[SlotToDrop].position;
                // These checks run in order, so later ones override the else branch: slot 41 first
                // gets the circle sprite and scale 1, then the rectangle sprite; slot 221 ends
                // with the relic sprite at scale 1.
                if(SlotToDrop == 150 || SlotToDrop == 155)
                {
                    Border.localScale = new Vector3(1.25f, 1.25f, 1.25f);
                    Border.GetComponent<Image>().sprite = FuelBorder;
                }
                else
                {
                    Border.GetComponent<Image>().sprite = CircBorder;
                    Border.localScale = new Vector3(1f, 1f, 1f);
                }
                if ( SlotToDrop == 40 || SlotToDrop == 41)
                {
                    Border.GetComponent<Image>().sprite = RectBorder;
                }
                if ( SlotToDrop == 42 || SlotToDrop == 43 || SlotToDrop == 44 || SlotToDrop == 221)
                {
                    Border.GetComponent<Image>().sprite = RelicBorder;
                }                
            }
            // Slot 100 enlarges Tool instead and hides the border placed above; the negative y
            // scale keeps Tool flipped in both branches.
            if(SlotToDrop == 100)
            {
                Tool.localScale = new Vector3(1.1f, -1.1f, 1.1f);
                Border.position = new Vector3(9999f, 0f, 0f);
            }
            else
            {
                Tool.localScale = new Vector3(1f, -1f, 1f);
            }

            if (SlotToDrop == 555)
            {
                Split.GetComponent<Image>().color = new Color(0f, 0.8f, 1f, 0.6f);
                Split.localScale = new Vector3(0.75f, 0.75f, 0.75f);
                // One degree is subtracted every frame, so the icon spins while hovered at a speed
                // that follows the frame rate.
                Split.localEulerAngles = new Vector3(Split.localEulerAngles.x, Split.localEulerAngles.y, Split.localEulerAngles.z - 1f);
            }
            else
            {
                Split.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.6f);
                Split.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }
            if (SlotToDrop == 666)
            {
                Delete.GetComponent<Image>().color = new Color(1f, 0.2f, 0f, 0.9f);
                Delete.localScale = new Vector3(0.75f, 0.75f, 0.75f);
                Delete.localEulerAngles = new Vector3(Delete.localEulerAngles.x, Delete.localEulerAngles.y, Delete.localEulerAngles.z - 1f);
            }
            else
            {
                Delete.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.6f);
                Delete.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }

            // The drop happens on the first frame the left button is up. The Split and Delete
            // codes go to TryToSwap like slot indices; only 9999 falls back to Refresh.
            if (!Input.GetMouseButton(0))
            {
                IsDragged = false;
                if (SlotToDrop != 9999)
                {
                    AllSlots.TryToSwap(SlotFrom, SlotToDrop);
                }
                else
                {
                    AllSlots.Refresh();
                }
                
            }
        }
        else
        {
            GetComponent<RectTransform>().localPosition = new Vector3(9999f, 0f, 0f);
            Border.position = new Vector3(9999f, 0f, 0f);
            Tool.localScale = new Vector3(1f, -1f, 1f);
            Split.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.6f);
            Split.localScale = new Vector3(0.6f, 0.6f, 0.6f);            
            Delete.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.6f);
            Delete.localScale = new Vector3(0.6f, 0.6f, 0.6f);

        }
        
    }
    /// <summary>
    /// Scans every non-null slot and keeps the last one within 0.076 world units; if slots 3 and 7
    /// are both in range, 7 is returned. Delete is checked after the slots and Split after Delete,
    /// so either overrides a slot hit, and Split wins when both are near.
    /// </summary>
    private int DetectOtherSlots()
    {
        int Answer = 9999;
        
        for(int i = 0; i< AllSlots.AllSlots.Length; i++)
        {
            if (AllSlots.AllSlots[i] != null)
            {
                if (Vector3.Distance(GetComponent<RectTransform>().position, AllSlots.AllSlots[i].position) <= 0.076f)
                {
                    Answer = i;
                }
            }
        }
        //Разобрать
        if (Vector3.Distance(GetComponent<RectTransform>().position, Delete.position) <= 0.076f)
        {
            Answer = 666;
        }
        //Разделить
        if (Vector3.Distance(GetComponent<RectTransform>().position, Split.position) <= 0.076f)
        {
            Answer = 555;
        }
        return Answer;
    }
    public void StartDrag(int Slot)
    {
       
        
        // Empty slots are ignored, so pressing one leaves IsDragged false and changes nothing.
        if (CheckSlot(Slot))
        {
            GetComponent<Image>().sprite = AllSlots.AllSlotsItems[Slot].ItemSprite;
            SlotFrom = Slot;
            IsDragged = true;

        }
    }
   
    private bool CheckSlot(int Slot)
    {
        if (AllSlots.AllSlotsItems[Slot].Type != "Empty")
        {
            print(111);
            return true;
        }
        else
        {
            return false;
        }
    }
}
