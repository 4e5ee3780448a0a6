/*
 * Drives one chest slot in the UI. Holding a press for 0.15 seconds opens a tooltip above the slot
 * for the item id in Index. A drag hides the tooltip and hands the item and slot number to
 * DraggedItem, while the slot shows sprite 0 and no count. DownState and UpState set the Hold flag
 * that Update polls, and BeginDrag clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;


public class ChestItem : MonoBehaviour
{
    public InventoryScreen Backpack;
    public int Index;
    public int IndexOfSlot;
    SpritesAndTitles SprAndTitles;
    public Image ItemSprite;
    public TextMeshProUGUI Nums;
    public DraggedItem DrugedPic;
    bool IsDrugged = false;
    public ItemActions Action1;
    public ItemActions Action2;
    public ItemActions Action3;

    public InventoryData InvData;
    public bool IsLoot = false;

    float TooltipTimer;
    bool Hold = false;
    public RectTransform Tooltip;
    void Start()
    {
        SprAndTitles = InvData.GetComponent<SpritesAndTitles>();
    }


    void Update()
    {
        if (Hold)
        {
            TooltipTimer += Time.deltaTime;
            if (TooltipTimer >= 0.15f)
            {
                // Parking the timer far below the threshold opens the tooltip once per hold; it
                // would take 9000 more seconds to reach 0.15 again, and it returns to 0 only once
                // Hold is released.
                TooltipTimer = -9000;
                Tooltip.position = new Vector3(transform.position.x, transform.position.y + 120, transform.position.z);
                Tooltip.GetComponent<TooltipHandler>().Open();
                if (!IsLoot)
                {
                    // Index holds the item the open chest's FormList put in this slot.
                    Tooltip.GetComponent<TooltipHandler>().FormTooltip(Index);
                }
                else
                {
                    Tooltip.GetComponent<TooltipHandler>().FormTooltip(Index);
                }
            }
        }
        else
        {
            TooltipTimer = 0;
        }

    }

    public void BeginDrag()
    {
        Hold = false;
        Tooltip.position = new Vector3(9999, 0, 0);
        Tooltip.GetComponent<TooltipHandler>().Hide();
        // Item id 0 starts no drag.
        if (Index != 0)
        {
            IsDrugged = true;
            DrugedPic.MakeDrag(Index,IndexOfSlot);
            Nums.text = "";
            ItemSprite.sprite = SprAndTitles.ItemSprites[0];
        }
    }
    public void DownState()
    {
        Hold = true;
    }
    public void UpState()
    {
        Hold = false;
        Tooltip.position = new Vector3(9999, 0, 0);
        Tooltip.GetComponent<TooltipHandler>().Hide();
        if (IsDrugged)
        {
            IsDrugged = false;
        }
    }
}
