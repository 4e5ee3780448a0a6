/*
 * Fills a row of icons and count labels from AllSlots.AllSlotsItems, starting at index
 * TypeCoefficient. The labels stay blank for Tool, Weapon and Relic items and for a count of 0.
 */
using UnityEngine.UI;
using UnityEngine;
using TMPro;

public class InventoryVidget : MonoBehaviour
{
    public AllSlotsData AllSlots;
    public Image[] Images;
    public TextMeshProUGUI[] Nums;
    /// <summary>
    /// Offset into AllSlotsItems. Image i shows item i + TypeCoefficient, and Nums needs at least
    /// as many entries as Images.
    /// </summary>
    public int TypeCoefficient;
    void Start()
    {
        // The first fill runs 0.1 s after Start, not during it.
        Invoke("FormVidget", 0.1f);
    }
    public void FormVidget()
    {
        for (int i = 0; i < Images.Length; i++)
        {
            Images[i].sprite = AllSlots.AllSlotsItems[i + TypeCoefficient].ItemSprite;
            Nums[i].text = AllSlots.AllSlotsItems[i + TypeCoefficient].Quantity.ToString();
            if (AllSlots.AllSlotsItems[i + TypeCoefficient].Type == "Tool")
            {
                Nums[i].text ="";
            }
            if (AllSlots.AllSlotsItems[i + TypeCoefficient].Type == "Weapon")
            {
                Nums[i].text = "";
            }
            if (AllSlots.AllSlotsItems[i + TypeCoefficient].Type == "Relic")
            {
                Nums[i].text = "";
            }
            if (Nums[i].text == "0")
            {
                Nums[i].text = "";
            }
        }
    }
}
