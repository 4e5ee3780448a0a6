using UnityEngine;
using TMPro;

/// <summary>
/// One recipe card of a crafting station: shows the ingredients with their costs, colours the
/// amounts the inventory cannot cover red and shows whether the craft button is ready.
/// </summary>
public class WorkbenchDetails : MonoBehaviour
{
    /// <summary>
    /// The item this card crafts, as CraftControl's recipe table knows it.
    /// </summary>
    public string SlotName;
    public RectTransform Comp1;
    public RectTransform Comp2;
    public RectTransform Comp3;
    public int Cost1;
    public int Cost2;
    public int Cost3;
    public string Name1;
    public string Name2;
    public string Name3;
    public TextMeshProUGUI Nums1;
    public TextMeshProUGUI Nums2;
    public TextMeshProUGUI Nums3;
    public CraftControl Craft;
    public CraftToolBtn CraftButton;

    public void FormDetails()
    {
        int Comp01 = Craft.CheckRes(Name1);
        int Comp02 = Craft.CheckRes(Name2);
        int Comp03 = Craft.CheckRes(Name3);
        Nums1.text = Cost1.ToString();
        // Three ingredients sit 80 units apart; with fewer the rest are centred and the unused
        // ones moved off screen.
        Comp1.localPosition = new Vector3(-80f, 0f, 0f);
        Comp2.localPosition = new Vector3(0f, 0f, 0f);
        Comp3.localPosition = new Vector3(80f, 0f, 0f);
        if (Cost2 != 0)
        {
            Nums2.text = Cost2.ToString();
        }
        if (Cost3 != 0)
        {
            Nums3.text = Cost3.ToString();
        }
        else if (Cost2 != 0)
        {
            Comp1.localPosition = new Vector3(-40f, 0f, 0f);
            Comp2.localPosition = new Vector3(40f, 0f, 0f);
            Comp3.localPosition = new Vector3(9999f, 0f, 0f);
        }
        else
        {
            Comp1.localPosition = new Vector3(0f, 0f, 0f);
            Comp2.localPosition = new Vector3(9999f, 0f, 0f);
            Comp3.localPosition = new Vector3(9999f, 0f, 0f);
        }

        Nums1.color = Comp01 < Cost1 ? new Color(1f, 0.3f, 0.3f, 1f) : new Color(1f, 1f, 1f, 1f);
        Nums2.color = Comp02 < Cost2 ? new Color(1f, 0.3f, 0.3f, 1f) : new Color(1f, 1f, 1f, 1f);
        Nums3.color = Comp03 < Cost3 ? new Color(1f, 0.3f, 0.3f, 1f) : new Color(1f, 1f, 1f, 1f);

        // The button comes back here after CraftPrograessControl moved it away for the progress
        // bar. A press on a button that is not ready crafts nothing (CraftToolBtn checks again).
        CraftButton.GetComponent<RectTransform>().localPosition = new Vector3(0f, -300f, 0f);
        if (Craft.CheckIfThereIsEnoughRes(SlotName))
        {
            CraftButton.TextReady.color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            CraftButton.TextReady.color = new Color(1f, 0.3f, 0.3f, 1f);
        }
    }
}
