/*
 * Drives one inventory slot: FormItem draws its sprite and count, holding the pointer opens a
 * tooltip for the slot's InventoryData entry, and starting a drag passes the item to the dragged
 * picture and the three actions, then blanks the slot. Start must run before FormItem, which
 * relies on the cached sprite table and child Image.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class BackpackItemClick : MonoBehaviour
{
    public InventoryScreen Backpack;
    public int Index;
    public int IndexOfSlot;
    SpritesAndTitles SprAndTitles;
    Image ItemSprite;
    public TextMeshProUGUI Nums;
    public DraggedItem DrugedPic;
    bool IsDrugged;

    public ItemActions Action1;
    public ItemActions Action2;
    public ItemActions Action3;

    public InventoryData InvData;

    float TooltipTimer = 0;
    bool Hold = false;

    public RectTransform Tooltip;

    // Use this for initialization
    void Start()
    {
        SprAndTitles = InvData.GetComponent<SpritesAndTitles>();
        ItemSprite = transform.GetChild(0).GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Hold)
        {
            TooltipTimer += Time.deltaTime;
            if (TooltipTimer >= 0.15f)
            {
                // Pushing the timer to -9000 keeps it under the threshold while still held, so the
                // tooltip opens once per press; releasing resets it to 0 in the else branch.
                TooltipTimer = -9000;
                Tooltip.position = new Vector3(transform.position.x, transform.position.y + 120f, transform.position.z);
                Tooltip.GetComponent<TooltipHandler>().Open();
                Tooltip.GetComponent<TooltipHandler>().FormTooltip(InvData.ArrayOfInventory[IndexOfSlot]);
            }
        }
        else
        {
            TooltipTimer = 0;
        }
    }

    public void FormItem(int i, int n)
    {
        Index = i;
        ItemSprite.sprite = SprAndTitles.ItemSprites[Index];
        // A count of 0 leaves the number text blank.
        if (n != 0)
        {
            Nums.text = n.ToString();
        }
        else {
            Nums.text = "";
        }
    }

    public void DownState()
    {
        Hold = true;
    }

    public void UpState()
    {
        Hold = false;

        // The tooltip is moved off-screen as well as hidden.
        Tooltip.position = new Vector3(9999f, 0, 0);
        Tooltip.GetComponent<TooltipHandler>().Hide();

        if (IsDrugged)
        {
            IsDrugged = false;
        }
    }

    public void BeginDrag()
    {
        Hold = false;

        Tooltip.position = new Vector3(9999f, 0, 0);
        Tooltip.GetComponent<TooltipHandler>().Hide();

        // Index 0 is never dragged; after a drag starts the slot shows the sprite at index 0.
        if (Index != 0)
        {
            IsDrugged = true;
            Action1.Activate(IndexOfSlot);
            Action2.Activate(IndexOfSlot);
            Action3.Activate(IndexOfSlot);
            DrugedPic.MakeDrag(Index, IndexOfSlot);
            Nums.text = "";
            ItemSprite.sprite = SprAndTitles.ItemSprites[0];
        }
    }
}
