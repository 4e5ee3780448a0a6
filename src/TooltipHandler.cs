/*
 * Fills a tooltip by index from the parallel Headers, Bodys and NumberOfStrings arrays and slides
 * its background up or down. Positions and height grow by line count: for a count of 2 the header
 * sits at y 110, the body at -365, and the background is 1200 by 500.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

public class TooltipHandler : MonoBehaviour 
{

	public TextMeshProUGUI Header;
	public TextMeshProUGUI Body;

	public RectTransform BgWrapper;

	public string[] Headers;
	public string[] Bodys;

	public int[] NumberOfStrings;

	// Use this for initialization
	void Start () 
	{
		// Parked off-screen until used.
		GetComponent<RectTransform>().localPosition = new Vector3(9999,0,0);
	}


	public void FormTooltip(int Index)
	{
		Header.text = Headers[Index];
		Body.text = Bodys[Index];

		Header.GetComponent<RectTransform>().localPosition = new Vector3(0,-10+(60*NumberOfStrings[Index]),0);
		Body.GetComponent<RectTransform>().localPosition = new Vector3(0,-485+(60*NumberOfStrings[Index]),0);

		// Index 0 collapses the background to zero height, whatever its line count.
		if (Index != 0)
		BgWrapper.sizeDelta = new Vector2(1200,300 + (100*NumberOfStrings[Index]));
		else
		BgWrapper.sizeDelta = new Vector2(1200, 0);
	}

	public void Open()
	{
		BgWrapper.DOLocalMoveY(30,0.2f);
	}

	public void Hide()
	{
		BgWrapper.DOLocalMoveY(0,0.1f);
	}
}
