/*
 * Drives the campfire panel from RefineControl's state. FormVidget first runs 0.1 s after Start.
 * It refreshes the fuel and slot checks, then shows a cog for each active cooking slot and the
 * inventory entries starting at TypeCoefficient. Update animates the fire every frame from slot
 * 150 and the fuel timer.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class CampfireVidget : MonoBehaviour
{
    public AllSlotsData AllSlots;
    public Image[] Images;
    public TextMeshProUGUI[] Nums;
    public int TypeCoefficient;
    public Image Cog1, Cog2, Cog3, Cog4, Fire;
    public RefineControl Refine;
    public RectTransform Fire2;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("FormVidget", 0.1f);
        Cog1.enabled = false;
        Cog2.enabled = false;
        Cog3.enabled = false;
        Cog4.enabled = false;
        Refine = AllSlots.GetComponent<RefineControl>();
        Fire.material.SetFloat("_Overall", 0f);
    }


    private void Update()
    {
        
            
        // Fire progress shows only while slot 150 is empty and the campfire is working: a timer of
        // 30 against an original of 120 gives 1 - 0.25 = 0.75.
        if (AllSlots.AllSlotsItems[150].Quantity == 0 && AllSlots.GetComponent<RefineControl>().CampfireIsWorking==true)
        {
            Fire.material.SetFloat("_Overall", 1f);
            Fire.material.SetFloat("_Prograess", 1f - Refine.CampfireFuelTimer / Refine.FurnanceFuelOriginal);
        }
        else
        {
            Fire.material.SetFloat("_Overall", 0f);
        }

        // The Fire2 marker shows only when slot 150 is empty and the campfire is not working.
        if(AllSlots.AllSlotsItems[150].Quantity == 0 && AllSlots.GetComponent<RefineControl>().CampfireIsWorking == false)
        {
            Fire2.localPosition = new Vector3(0f, -8f, 0f);
        }
        else
        {
            Fire2.localPosition = new Vector3(9999f, 0f, 0f);
        }
    }
    public void FormVidget()
    { 
        // The fuel and slot checks run first so that the cog flags below read current values.
        AllSlots.GetComponent<RefineControl>().CheckFuel();
        AllSlots.GetComponent<RefineControl>().CheckSlots();
        Cog1.enabled = AllSlots.GetComponent<RefineControl>().CampfireIsWorking;
        Cog2.enabled = (AllSlots.GetComponent<RefineControl>().CookingSlots[0] && AllSlots.GetComponent<RefineControl>().CampfireIsWorking);
        Cog3.enabled = (AllSlots.GetComponent<RefineControl>().CookingSlots[1] && AllSlots.GetComponent<RefineControl>().CampfireIsWorking);
        Cog4.enabled = (AllSlots.GetComponent<RefineControl>().CookingSlots[2] && AllSlots.GetComponent<RefineControl>().CampfireIsWorking);
        for (int i=0;i < Images.Length; i++)
        {
            Images[i].sprite = AllSlots.AllSlotsItems[i+ TypeCoefficient].ItemSprite;
            Nums[i].text = AllSlots.AllSlotsItems[i+ TypeCoefficient].Quantity.ToString();
            // A zero count shows as blank text.
            if (Nums[i].text == "0") {
                Nums[i].text = "";
            }
        }
    }
}
