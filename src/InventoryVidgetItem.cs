/*
 * Separates a tap from a drag on one inventory slot. DownState records the press point, and Update
 * turns the hold into a drag once the pointer has moved more than 35 pixels. UpState opens the
 * tooltip for SlotIndex only when no drag began.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InventoryVidgetItem : MonoBehaviour
{
    public int SlotIndex;
    private float TooltipTimer;
    public TooltipVidget Tooltip;
    public DragVidget Drag;
    public Image ItemSprite;
    public TextMeshProUGUI Nums;
    public Sprite EmptySprite;
    public Sprite PlusSprite;
    public Sprite RuneSprite;

    private bool Hold;
    private bool Dragging;
    public AllSlotsData AllData;

    private Vector3 StartMouse;
    void Start()
    {
        
    }

    void Update()
    {
        if (Hold)
        {
            // Distance is measured from the press point in screen pixels. BeginDrag clears Hold,
            // so it fires only once per press.
            if ((Input.mousePosition - StartMouse).magnitude > 35)
            {
                BeginDrag();
            }
        }
    }

    public void DownState()
    {
        Dragging = false;
        Hold = true;
        StartMouse = Input.mousePosition;
    }
    public void UpState()
    {
        if (!Dragging)
        {
            Tooltip.FormTooltip(SlotIndex);
            Tooltip.Open();
        }
        Hold = false;
    }
    public void BeginDrag()
    {
        Hold = false;
        Dragging = true;
        Drag.StartDrag(SlotIndex);
        Tooltip.Close();
        // Moves the closed tooltip to x 9999, which pushes it off screen.
        Tooltip.gameObject.GetComponent<RectTransform>().position = new Vector3(9999, 0, 0);
        // The picked-up slot shows as empty while dragging. Slot 41 shows PlusSprite instead, and
        // slots 42 to 44 show RuneSprite.
        if (AllData.AllSlotsItems[SlotIndex].Type != "Empty")
        {
            ItemSprite.sprite = EmptySprite;
            Nums.text = "";
        }
        if (SlotIndex == 41)
        {
            ItemSprite.sprite = PlusSprite;
        }
        if ((SlotIndex == 42) || (SlotIndex == 43) || (SlotIndex == 44))
        {
            ItemSprite.sprite = RuneSprite;
        }
    }
}
