/*
 * Drives an upgrade panel for the item in AllData slot 270. FormVidget shows it and reveals the
 * transmog button only for weapons not already named "Soul Sword" or "Carrot Sword". CheckIfEnough
 * and TryToUpgrade both count "Magic Essence" across slots 0 to 11 against a cost of 10. Finish
 * spends the essence, raises the item's stats according to the chosen name, and refreshes AllData
 * after each change.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class SharpenVidget : MonoBehaviour
{
    public Image ItemPic;
    public TextMeshProUGUI Text;
    public AllSlotsData AllData;

    public RectTransform TransmogBtn;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void FormVidget()
    {
        ItemPic.sprite = AllData.AllSlotsItems[270].ItemSprite;

        Text.text = "";

        if (AllData.AllSlotsItems[270].Type == "Weapon" && AllData.AllSlotsItems[270].Description1 != "Soul Sword" && 
            AllData.AllSlotsItems[270].Description1 != "Carrot Sword")
        {
           

            // The button is shown by moving it on screen, and it pulses to 0.9 and back to 0.8
            // through GoBack. The else branch hides it by moving it far off to x 9999.
            TransmogBtn.localPosition = new Vector3(0f, 200f, 0f);
            TransmogBtn.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.1f).OnComplete(GoBack);
            
        } else
        {
            Text.text = "";
            TransmogBtn.localPosition = new Vector3(9999f, 200f, 0f);
        }
    }

    public void GoBack()
    {
        TransmogBtn.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.1f);
    }

    public bool CheckIfEnough()
    {
        bool Passed = false;
        int Essence = 0;
        int Needed = 10;

        // Stacks are summed, so two stacks of 6 pass with 12.
        for (int i = 0; i < 12; i++)
        {
            if (AllData.AllSlotsItems[i].Description1 == "Magic Essence")
            {
                Essence += AllData.AllSlotsItems[i].Quantity;
            }
        }

        if (Essence >= Needed)
        {
            Passed = true;
        }

        return Passed;
    }

    public void Finish(string Name)
    {

        TryToUpgrade();

          
                if (Name == "Carrot Sword")
                {
                    AllData.AllSlotsItems[270].Description1 = "Carrot Sword";

                    // Random.Range with ints excludes the max, so both Perfect bounds rise by the
                    // same amount, from 4 to 6.
                    int k = UnityEngine.Random.Range(4, 7);
                    AllData.AllSlotsItems[270].PerfectMin += k;
                    AllData.AllSlotsItems[270].PerfectMax += k;

                    AllData.CleanupEmptySlots();
                    AllData.StaticFieldsCleanup();
                    
                    AllData.Refresh();
                }
                    
                if (Name == "Soul Sword")
                {
                    AllData.AllSlotsItems[270].Description1 = "Soul Sword";

                    // The Good bounds rise by one roll and the Simple bounds by another, each from
                    // 2 to 4.
                    int k = UnityEngine.Random.Range(2, 5);
                    int k2 = UnityEngine.Random.Range(2, 5);

                    AllData.AllSlotsItems[270].GoodMax += k;
                    AllData.AllSlotsItems[270].GoodMin += k;
                    AllData.AllSlotsItems[270].SimpleMax += k2;
                    AllData.AllSlotsItems[270].SimpleMin += k2;

                    AllData.CleanupEmptySlots();
                    AllData.StaticFieldsCleanup();
                    
                    AllData.Refresh();
                }
        
    }

    void TryToUpgrade()
    {
        int Essence = 0;
        int Needed = 10;

        for (int i = 0; i < 12; i++)
        {
            if (AllData.AllSlotsItems[i].Description1 == "Magic Essence")
            {
                Essence += AllData.AllSlotsItems[i].Quantity;
            }
        }

        if (Essence >= Needed)
        {
            // Every essence stack is emptied, and the remainder is written back as one stack in
            // the first Empty slot: 23 essence leaves 13 in one slot. Because stacks were just
            // cleared, that slot may be a former essence stack.
            Essence -= Needed;
            for (int i = 0; i < 12; i++)
            {
                if (AllData.AllSlotsItems[i].Description1 == "Magic Essence")
                {
                    AllData.AllSlotsItems[i].Type = "Empty";
                    AllData.AllSlotsItems[i].Quantity = 0;

                }
            }

            if (Essence > 0) {
                for (int i = 0; i < 12; i++)
                {
                    if (AllData.AllSlotsItems[i].Type == "Empty")
                    {
                        AllData.AllSlotsItems[i].Type = "Resource";
                        AllData.AllSlotsItems[i].Description1 = "Magic Essence";
                        AllData.AllSlotsItems[i].Quantity = Essence;
                        break;
                    }
                }
            }

            AllData.CleanupEmptySlots();
            AllData.StaticFieldsCleanup();       
            AllData.Refresh();
        }
    }
}
