/*
 * Shows the item in AllData slot 220 and, once per instance unless BLOCKEDDEMO is set, spends 30
 * of it when it is Fishbone, Ember or Booze, then closes every interaction through
 * InteractionControl. The summon button scales to 0.8 on press and 0.9 on release, and GoBack
 * tweens it back to 0.8 over 0.1 s.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class SummonVidget : MonoBehaviour 
{
	public Image ItemPic;
	public TextMeshProUGUI Text;

	public AllSlotsData AllData;

	public RectTransform SummonBtn;

	bool Summoned = false;

	public ReciepesVidget HelperReciepes;

	public bool BLOCKEDDEMO = false;

	// Use this for initialization
	void Start () 
	{
	
	}


	public void FormVidget()
	{
		// Picture and count are set before any deduction, so after a summon they show the old
		// quantity until the next call.
		ItemPic.sprite = AllData.AllSlotsItems[220].ItemSprite;
		Text.text = AllData.AllSlotsItems[220].Quantity.ToString();
		if (Text.text == "0") Text.text = "";

		// Summoned latches after one success, so later calls only refresh the display. With 45
		// Fishbone, 15 are left; with exactly 30, the slot is typed Empty and CleanupEmptySlots
		// runs.
		if (!Summoned && !BLOCKEDDEMO)
		{
			if (AllData.AllSlotsItems[220].Description1 == "Fishbone")
			{
				if (AllData.AllSlotsItems[220].Quantity >= 30)
				{
					AllData.AllSlotsItems[220].Quantity-=30;
					if (AllData.AllSlotsItems[220].Quantity == 0)
					{
						AllData.AllSlotsItems[220].Type = "Empty";
						AllData.CleanupEmptySlots();
					}
					AllData.GetComponent<InteractionControl>().CloseAll();
					Summoned = true;
				}
			}
			
			if (AllData.AllSlotsItems[220].Description1 == "Ember")
			{
				if (AllData.AllSlotsItems[220].Quantity >= 30)
				{
					AllData.AllSlotsItems[220].Quantity-=30;
					if (AllData.AllSlotsItems[220].Quantity == 0)
					{
						AllData.AllSlotsItems[220].Type = "Empty";
						AllData.CleanupEmptySlots();
					}
					AllData.GetComponent<InteractionControl>().CloseAll();
					Summoned = true;
				}
			}
			
			if (AllData.AllSlotsItems[220].Description1 == "Booze")
			{
				if (AllData.AllSlotsItems[220].Quantity >= 30)
				{
					AllData.AllSlotsItems[220].Quantity-=30;
					if (AllData.AllSlotsItems[220].Quantity == 0)
					{
						AllData.AllSlotsItems[220].Type = "Empty";
						AllData.CleanupEmptySlots();
					}
					AllData.GetComponent<InteractionControl>().CloseAll();
					Summoned = true;
				}
			}
		}

	}

	public void DownBtn()
	{
		SummonBtn.localScale = new Vector3(0.8f,0.8f,0.8f);
	}

	public void UpBtn()
	{
		SummonBtn.localScale = new Vector3(0.9f,0.9f,0.9f);
	}

	public void GoBack()
	{
		SummonBtn.DOScale(new Vector3(0.8f,0.8f,0.8f),0.1f);
	}
}
