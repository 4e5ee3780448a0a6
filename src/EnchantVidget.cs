/*
 * Shows the item in slot 221. When that item is a Relic below level "3", it brings the enchant
 * button into place with a short pulse and labels it with the cost, 10 or 30. Otherwise the button
 * is moved to x 9999.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class EnchantVidget : MonoBehaviour
{
    public Image ItemPic;
    public TextMeshProUGUI Text;
    public AllSlotsData AllData;
    public RectTransform EnchantBtn;
    public Sprite CircleSpr;
    void Start()
    {
        
    }

    public void FormVidget()
    {
        ItemPic.sprite = AllData.AllSlotsItems[221].ItemSprite;
        Text.text = "";
        // If the slot shows the first sprite in SpritesAndTitles.ItemSprites, a circle sprite is
        // shown instead.
        if (ItemPic.sprite == AllData.GetComponent<SpritesAndTitles>().ItemSprites[0])
        {
            ItemPic.sprite = CircleSpr;
        }
        if(AllData.AllSlotsItems[221].Type == "Relic" && AllData.AllSlotsItems[221].Description2 != "3")
        {
            EnchantBtn.localPosition = new Vector3(0f, -108f, 0f);
            // DOTween scales the button to 0.9 over 0.1 s, then GoBack returns it to 0.8, the
            // scale EnchantBtn uses when released.
            this.EnchantBtn.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.1f).OnComplete(GoBack);
            if(AllData.AllSlotsItems[221].Description2 == "1")
            {
                EnchantBtn.GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>().text = "10";
            }
            if (AllData.AllSlotsItems[221].Description2 == "2")
            {
                EnchantBtn.GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>().text = "30";
            }
        }
        else
        {
            Text.text = "";
            EnchantBtn.localPosition = new Vector3(9999f, -108f, 0f);
        }

    }
    public void GoBack()
    {
        this.EnchantBtn.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.1f);

    }
}
