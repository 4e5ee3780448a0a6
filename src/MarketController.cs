/*
 * Runs a three-item market paid in matter, meaning the inventory entries whose id is 30. Start
 * loads the owned flags, and TryToBuy checks the matter total against a price of 10, 30 or 70. On
 * success it takes the price out of the inventory, marks the item owned, saves the flag and calls
 * Refresh. Refresh swaps each item's buy and use controls according to that flag and writes the
 * current matter count to Textfield. CountMatter is the shared sum that both rely on, and it
 * overwrites the Matter field on every call.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using TMPro;


public class MarketController : MonoBehaviour
{
    /// <summary>
    /// Owned flags per item, where 1 means owned; Refresh shows the use control for 1 and the buy
    /// control for any other value.
    /// </summary>
    public int Check1;
    public int Check2;
    public int Check3;
    public RectTransform UIbuy1;
    public  RectTransform UIbuy2;
    public  RectTransform UIbuy3;

    public RectTransform UIuse1;
    public RectTransform UIuse2;
    public RectTransform UIuse3;

    public TextMeshProUGUI Textfield;

    public InventoryData InvData;
    /// <summary>
    /// Scratch total of matter, rewritten by CountMatter and by the purchase blocks, so it only
    /// holds a current value right after one of them.
    /// </summary>
    int Matter;
    
    void Start()
    {
        // Check1 is set to 1 on every start, so item 1 always shows as owned; Check2 and Check3
        // come from PlayerPrefs, where a missing key reads as 0.
        Check1 = 1;
        Check2 = PlayerPrefs.GetInt("TestCheck2");
        Check3 = PlayerPrefs.GetInt("TestCheck3");
        Matter = 0;
    }

    /// <summary>
    /// Sums ArrayOfInventoryNums over every slot whose id in ArrayOfInventory is 30; the two arrays
    /// are walked with one index, so the counts array must be at least as long.
    /// </summary>
    void CountMatter()
    {
        Matter = 0;
        for (int i = 0; i < InvData.ArrayOfInventory.Length; i++)
        {
            if (InvData.ArrayOfInventory[i] == 30)
            {
                Matter += InvData.ArrayOfInventoryNums[i];
            }
        }

    }

    public void TryToBuy(int Index)
    {
        // Index values other than 1, 2 or 3 match no block and change nothing.
        if (Index == 1)
        {
            int Need = 10;
            CountMatter();
            if (Matter >= Need)
            {
                // Pays by gathering all matter into Matter while emptying each matter slot, then
                // writing back what remains. Example: slots holding 8 and 7 with Need 10 give
                // Matter 15, both slots become 0, and 5 is left over.
                Matter = 0;
                for (int i = 0; i < InvData.ArrayOfInventory.Length; i++)
                {
                    if (InvData.ArrayOfInventory[i] == 30)
                    {
                        Matter += InvData.ArrayOfInventoryNums[i];
                        InvData.ArrayOfInventory[i] = 0;
                        InvData.ArrayOfInventoryNums[i] = 0;
                    }
                }

                Matter -= Need;
                // The leftover goes into the first slot with id 0. Because Matter reached Need, at
                // least one matter slot was just emptied, so such a slot exists. Paying the exact
                // price leaves no matter slot at all.
                if (Matter > 0)
                {
                    for (int i = 0; i < InvData.ArrayOfInventory.Length; i++)
                    {
                        if (InvData.ArrayOfInventory[i] == 0)
                        {
                            InvData.ArrayOfInventory[i] = 30;
                            InvData.ArrayOfInventoryNums[i] = Matter;
                            break;
                        }
                    }
                }
                Check1 = 1;
                PlayerPrefs.SetInt("TestCheck1",1);
                Refresh();
            }
            else
            {
                print("Xyu");
            }
        }

        if (Index == 2)
        {
            int Need = 30;
            CountMatter();
            if (Matter >= Need)
            {
                Matter = 0;
                for (int i = 0; i < InvData.ArrayOfInventory.Length; i++)
                {
                    if (InvData.ArrayOfInventory[i] == 30)
                    {
                        Matter += InvData.ArrayOfInventoryNums[i];
                        InvData.ArrayOfInventory[i] = 0;
                        InvData.ArrayOfInventoryNums[i] = 0;
                    }
                }

                Matter -= Need;
                if (Matter > 0)
                {
                    for (int i = 0; i < InvData.ArrayOfInventory.Length; i++)
                    {
                        if (InvData.ArrayOfInventory[i] == 0)
                        {
                            InvData.ArrayOfInventory[i] = 30;
                            InvData.ArrayOfInventoryNums[i] = Matter;
                            break;
                        }
                    }
                }

                // Saved so that Start restores Check2 from PlayerPrefs on the next load.
                Check2 = 1;
                PlayerPrefs.SetInt("TestCheck2", 1);
                Refresh();
            }
            else
            {
                print("Xyu");
            }
        }

        if (Index == 3)
        {
            int Need = 70;
            CountMatter();
            if (Matter >= Need)
            {
                Matter = 0;
                for (int i = 0; i < InvData.ArrayOfInventory.Length; i++)
                {
                    if (InvData.ArrayOfInventory[i] == 30)
                    {
                        Matter += InvData.ArrayOfInventoryNums[i];
                        InvData.ArrayOfInventory[i] = 0;
                        InvData.ArrayOfInventoryNums[i] = 0;
                    }
                }

                Matter -= Need;
                if (Matter > 0)
                {
                    for (int i = 0; i < InvData.ArrayOfInventory.Length; i++)
                    {
                        if (InvData.ArrayOfInventory[i] == 0)
                        {
                            InvData.ArrayOfInventory[i] = 30;
                            InvData.ArrayOfInventoryNums[i] = Matter;
                            break;
                        }
                    }
                }

                Check3 = 1;
                PlayerPrefs.SetInt("TestCheck3", 1);
                Refresh();
            }
            else
            {
                print("Xyu");
            }
        }
    }

    public void Refresh()
    {
        if (Check1 == 1)
        {
            // Item 1 sits at y -70 when owned and at y -110 when not; items 2 and 3 use y -110 in
            // both states.
            UIbuy1.GetComponent<RectTransform>().localPosition = new Vector3(9999, -70, 0);
            UIuse1.GetComponent<RectTransform>().localPosition = new Vector3(-360, -70, 0);
        }
        else
        {
            UIbuy1.GetComponent<RectTransform>().localPosition = new Vector3(-360, -110, 0);
            UIuse1.GetComponent<RectTransform>().localPosition = new Vector3(9999, -110, 0);
        }
        if (Check2 == 1)
        {
            UIbuy2.GetComponent<RectTransform>().localPosition = new Vector3(9999, -110, 0);
            UIuse2.GetComponent<RectTransform>().localPosition = new Vector3(0, -110,0);
        }
        else
        {
            UIbuy2.GetComponent<RectTransform>().localPosition = new Vector3(0, -110, 0);
            UIuse2.GetComponent<RectTransform>().localPosition = new Vector3(9999, -110, 0);
        }
        if (Check3 == 1)
        {
            UIbuy3.GetComponent<RectTransform>().localPosition = new Vector3(9999, -110, 0);
            UIuse3.GetComponent<RectTransform>().localPosition = new Vector3(360, -110, 0);
        }
        else
        {
            UIbuy3.GetComponent<RectTransform>().localPosition = new Vector3(360, -110, 0);
            UIuse3.GetComponent<RectTransform>().localPosition = new Vector3(9999, -110, 0);
        }

        // Recounted here so the label matches the inventory after a purchase or on any other call.
        CountMatter();
        Textfield.text = "You have " + Matter + " test matter";
    }



}
