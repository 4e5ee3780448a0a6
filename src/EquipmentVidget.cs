using UnityEngine.UI;
using UnityEngine;
using TMPro;

/// <summary>
/// Shows the equipment slots from AllSlots: 40 the weapon, 41 healing and 42–44 relics, one image
/// and count a slot.
/// </summary>
public class EquipmentVidget : MonoBehaviour
{
    public AllSlotsData AllSlots;
    public Image[] Images = new Image[5];
    public TextMeshProUGUI[] Nums = new TextMeshProUGUI[5];
    public Sprite PlusSprite;
    public Sprite RuneSprite;

    public void FormVidget()
    {
        for (int i = 0; i < Images.Length; i++)
        {
            ItemClass item = AllSlots.AllSlotsItems[i + 40];
            Images[i].sprite = item.ItemSprite;
            // Only the healing slot counts its stack; a weapon or relic is always one.
            Nums[i].text = item.Quantity.ToString();
            if (item.Type != "Healing" || Nums[i].text == "0")
            {
                Nums[i].text = "";
            }
            // While empty, the healing slot shows a plus and the relic slots a rune, as a slot
            // being dragged out of does.
            if (item.Type == "Empty" && i + 40 == 41)
            {
                Images[i].sprite = PlusSprite;
            }
            if (item.Type == "Empty" && i + 40 > 41)
            {
                Images[i].sprite = RuneSprite;
            }
        }
    }
}
