/*
 * Quest hint banner whose current tip id is kept in PlayerPrefs under LastTip. ShowTip slides the
 * banner down to y -15, sizes it for the text and saves the id, and HideTip slides it back up to
 * 100. Start restores the saved tip and moves the chain forward by scene: tip 2 becomes 21 in
 * IslandA, and tip 21 becomes 22 in Beach.
 */
using TMPro;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TipHandler : MonoBehaviour {

	public InteractionControl Interaction;
	public TextMeshProUGUI TipText;

	public RectTransform Canva;

	bool IsDeleting = false;

	void Start ()
	{
		// Returns 0 when nothing is saved, and 0 shows no tip.
		int TipID = PlayerPrefs.GetInt("LastTip");

		GetComponent<RectTransform>().anchoredPosition = new Vector3(0,100,0);

		if (TipID != 0) 
		{
			// The saved tip is shown first and may then be replaced; with 2 saved in IslandA, tip
			// 2 shows, then 21 replaces it and is saved, and the 21 check below is skipped because
			// TipID is still 2.
			ShowTip(TipID);

			if (TipID == 2)
			{
				if (SceneManager.GetActiveScene ().name == "IslandA")
				{
					ShowTip(21);
					PlayerPrefs.SetInt("LastTip", 21);
				}
				else
				ShowTip(TipID);
			}

			if (TipID == 21)
			{
				if (SceneManager.GetActiveScene ().name == "Beach")
				{
					ShowTip(22);
					PlayerPrefs.SetInt("LastTip", 22);
				}
				else
				{
					ShowTip(TipID);
				}
			}
		}

	}

	/// <summary>
	/// Each call kills any running tween before sliding. Ids other than 1, 2, 21, 22, 3 and 31
	/// still slide the banner but keep the old text and size and save nothing.
	/// </summary>
	public void ShowTip(int Index)
	{
		GetComponent<RectTransform>().DOKill();
		GetComponent<RectTransform>().DOAnchorPosY(-15, 0.6f);

		if (Index == 1)
		{
			GetComponent<RectTransform>().sizeDelta = new Vector2(400,30);
			TipText.text = "Q:    Bring the pipe to Egorr";

			PlayerPrefs.SetInt("LastTip", 1);
		}


		if (Index == 21)
		{
			GetComponent<RectTransform>().sizeDelta = new Vector2(500,30);
			TipText.text = "Q:    Gather wood and mushroums for the soup";
			
			PlayerPrefs.SetInt("LastTip", 21);
		}


		if (Index == 22)
		{
			GetComponent<RectTransform>().sizeDelta = new Vector2(400,30);
			TipText.text = "Q:    Cook a soup in the campfire";
			
			PlayerPrefs.SetInt("LastTip", 22);
		}

		if (Index == 2)
		{
			GetComponent<RectTransform>().sizeDelta = new Vector2(550,30);
			TipText.text = "Q:    Use your portal ring and go to the Tiber Island";
			
			PlayerPrefs.SetInt("LastTip", 2);
		}


		if (Index == 3)
		{
			GetComponent<RectTransform>().sizeDelta = new Vector2(550,30);
			TipText.text = "Q:    Long tap on any skeleton to get information";
			
			PlayerPrefs.SetInt("LastTip", 3);
		}

		if (Index == 31)
		{
			GetComponent<RectTransform>().sizeDelta = new Vector2(300,30);
			TipText.text = "Q:    Talk to Egorr";
			
			PlayerPrefs.SetInt("LastTip", 31);
		}
	}

	public void HideTip()
	{
		GetComponent<RectTransform>().DOAnchorPosY(100, 0.6f);
	}

	void Update () 
	{
	}


}
