/*
 * Mirrors the furnace state held by RefineControl and AllSlotsData into a widget made of cogs, a
 * fire overlay and item icons. FormVidget runs once 0.1 s after Start and again whenever it is
 * called, while Update refreshes only the fire visuals each frame.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FurnanceVidget : MonoBehaviour
{
    public Image Cog1;
    public Image Cog2;
    public Image Cog3;
    public Image Cog4;
    public Image Fire;
    public RectTransform Fire2;
    public AllSlotsData AllSlots;
    public RefineControl Refine;
    public Image[] Images;
    public TextMeshProUGUI[] Nums;
    public int TypeCoefficient;
 
    // Start is called before the first frame update
    void Start()
    {
        Invoke("FormVidget", 0.1f);
        Cog1.enabled = false;
        Cog2.enabled = false;
        Cog3.enabled = false;
        Cog4.enabled = false;
        Refine = AllSlots.GetComponent<RefineControl>();
        Fire.material.SetFloat("_Overall", 0);
    }

    // Update is called once per frame
    void Update()
    {

        // With the slot at index 155 empty and the furnace working, the shader shows 1 -
        // FurnanceFuelTimer / FurnanceFuelOriginal. With that slot empty and the furnace idle,
        // Fire2 sits at (0, -8); in every other case it is moved 9999 units to the side.
        if (AllSlots.AllSlotsItems[155].Quantity == 0 && AllSlots.GetComponent<RefineControl>().FurnanceIsWorking)
        {
            Fire.material.SetFloat("_Overall", 1);
            Fire.material.SetFloat("_Prograess", 1f - Refine.FurnanceFuelTimer / Refine.FurnanceFuelOriginal);
        }
        else
        {
            Fire.material.SetFloat("_Overall", 0);
        }
        if (AllSlots.AllSlotsItems[155].Quantity == 0 && AllSlots.GetComponent<RefineControl>().FurnanceIsWorking == false)
        {
            Fire2.localPosition = new Vector3(0, -8, 0);
        }
        else
        {
            Fire2.localPosition = new Vector3(9999, 0, 0);
        }
    }
    public void FormVidget()
    {
        // Both checks are called before FurnanceIsWorking and FurnanceSlots are read. Cogs 2 to 4
        // need both their slot flag and a working furnace.
        AllSlots.GetComponent<RefineControl>().CheckFuel();
        AllSlots.GetComponent<RefineControl>().CheckSlots();
        Cog1.enabled = AllSlots.GetComponent<RefineControl>().FurnanceIsWorking;
        Cog2.enabled = AllSlots.GetComponent<RefineControl>().FurnanceSlots[0] && AllSlots.GetComponent<RefineControl>().FurnanceIsWorking;
        Cog3.enabled = AllSlots.GetComponent<RefineControl>().FurnanceSlots[1] && AllSlots.GetComponent<RefineControl>().FurnanceIsWorking;
        Cog4.enabled = AllSlots.GetComponent<RefineControl>().FurnanceSlots[2] && AllSlots.GetComponent<RefineControl>().FurnanceIsWorking;
        // Images[i] shows AllSlotsItems[i + TypeCoefficient]. With TypeCoefficient 10 and four
        // images, that is entries 10 to 13, and zero quantities show as blank.
        for (int i = 0; i < Images.Length; i++)
        {
            Images[i].sprite = AllSlots.AllSlotsItems[i + TypeCoefficient].ItemSprite;
            Nums[i].text = AllSlots.AllSlotsItems[i + TypeCoefficient].Quantity.ToString();
            if(Nums[i].text == "0")
            {
                Nums[i].text = "";
            }
        }

    }
}
