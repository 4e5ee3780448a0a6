/*
 * Fills one recipe card in the build menu for a given hero level. FormDetails shows the costs from
 * Cost1–3, lays out one to three ingredient icons, and tints each amount red when
 * BuildControl.CheckRes reports less than needed. It then chooses between showing a level notice,
 * a build button or an Okay marker. Elements are hidden by moving them to 9999 on one axis, not by
 * disabling them.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class BuildDetails : MonoBehaviour
{
    public string SlotName;
    public RectTransform Comp1;
    public RectTransform Comp2;
    public RectTransform Comp3;
    public RectTransform NeededLvlText;
    public RectTransform IngredientsWrapper;
    public int Cost1;
    public int Cost2;
    public int Cost3;
    public string Name1;
    public string Name2;
    public string Name3;
    public TextMeshProUGUI Nums1;
    public TextMeshProUGUI Nums2;
    public TextMeshProUGUI Nums3;
    public BuildControl BuildC;
    public BuildBtn BuildButton;
    public RectTransform Okay;
    public int Index;
    public int NeededLvl;
    // Start is called before the first frame update
    void Start()
    {
        
    }

   public void FormDetails(int heroLvl)
    {
        int Comp01 = BuildC.CheckRes(Name1);
        int Comp02 = BuildC.CheckRes(Name2);
        int Comp03 = BuildC.CheckRes(Name3);
        Nums1.text = Cost1.ToString();
        // The default layout places three icons 80 apart; the branches below recentre it when
        // later costs are 0.
        Comp1.localPosition = new Vector3(-80f, 0f,0f);
        Comp2.localPosition = new Vector3(0f, 0f, 0f);
        Comp3.localPosition = new Vector3(80f, 0f, 0f);
        // Nums2 and Nums3 are rewritten only for a nonzero cost.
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
            // With two components, the icons sit at -40 and +40 and the third is parked far away;
            // with only Cost1, the single icon sits at 0.
            Comp1.localPosition = new Vector3(-40f, 0f, 0f);
            Comp2.localPosition = new Vector3( 40f, 0f, 0f);
            Comp3.localPosition = new Vector3(9999f, 0f, 0f);
        }
        else
        {
            Comp1.localPosition = new Vector3(0f, 0f, 0f);
            Comp2.localPosition = new Vector3(9999f, 0f, 0f);
            Comp3.localPosition = new Vector3(9999f, 0f, 0f);
        }

        // The red tint (1, 0.3, 0.3) marks a shortfall, such as holding 3 Wood against a Cost1 of
        // 5; a cost of 0 never tints.
        if (Comp01 < Cost1)
        {
            Nums1.color = new Color(1f, 0.3f, 0.3f, 1f);
        }
        else
        {
            Nums1.color = new Color(1f, 1f, 1f, 1f);
        }
        
        if (Comp02 < Cost2)
        {
            Nums2.color = new Color(1f, 0.3f, 0.3f, 1f);

        }
        else
        {
            Nums2.color = new Color(1f, 1f, 1f, 1f);
        }
        
        if (Comp03 < Cost3)
        {
            Nums3.color = new Color(1f, 0.3f, 0.3f, 1f);
        }
        else
        {
            Nums3.color = new Color(1f, 1f, 1f, 1f);
        }

        
        IngredientsWrapper.localPosition = new Vector3(-338f, -320f, 0f);
        // Below NeededLvl, only the level notice is shown; the build button and Okay are parked.
        if (heroLvl< NeededLvl)
        {  
            BuildButton.GetComponent<RectTransform>().localPosition = new Vector3(0f, 9999f, 0f);
            NeededLvlText.localPosition = new Vector3(-28f, -314f, 0f);
            Okay.localPosition = new Vector3(0f, 9999f, 0f);
        }
        
        else 
        {
            BuildButton.GetComponent<RectTransform>().localPosition = new Vector3(-13f, -314f, 0f);
            NeededLvlText.localPosition = new Vector3(0f, 9999f, 0f);
            // An x of 9999 is how BuildingsData marks a building with no placed position, so the
            // card offers to build it. The button is shown and made ready only when BuildControl's
            // own recipe for SlotName is affordable; that recipe table is separate from the Cost
            // and Name fields displayed here.
            if(BuildC.GetComponent<BuildingsData>().BuildingsPositions[Index].x == 9999f)
            {
                BuildButton.GetComponent<RectTransform>().localPosition = new Vector3(-13f, -314f, 0f);
                Okay.localPosition = new Vector3(0f, 9999f, 0f);
                if (BuildC.CheckIfThereIsEnoughRes(SlotName))
                {
                    BuildButton.MakeReady();
                    BuildButton.GetComponent<RectTransform>().localPosition = new Vector3(-13f, -314f, 0f);
                }
                else
                {
                    BuildButton.MakeNotReady();
                    BuildButton.GetComponent<RectTransform>().localPosition = new Vector3(0f, 9999f, 0f);
                }
            }
            else
            {
                // An already placed building hides the ingredients and the button and shows Okay
                // instead.
                IngredientsWrapper.localPosition = new Vector3(0f, 9999f, 0f);
                Okay.localPosition = new Vector3(0f, -150f, 0f);
                BuildButton.GetComponent<RectTransform>().localPosition = new Vector3(0f, 9999f, 0f);
            }
        }

    }
}
