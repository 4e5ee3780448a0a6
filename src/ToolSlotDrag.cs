/*
 * Tool slot that both starts work and acts as a drag source. A release without a drag sets
 * ResPlace.IsWorking, while a drag hands Index and IndexOfSlot to DraggedItem and blanks the slot.
 * Every scale it sets has a negative y.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ToolSlotDrag : MonoBehaviour 
{
	public int Index;
	public int IndexOfSlot;

	private SpritesAndTitles SprAndTitles;

	public Image ItemSprite;
	public TextMeshProUGUI Nums;

	public DraggedItem DrugedPic;

	private bool IsDrugged = false;


	public InventoryData InvData;

	public ResourceControl ResPlace;

	//sound
	public AudioUiController AudioUiCtrl;

	// Use this for initialization
	void Start () 
	{
		SprAndTitles = InvData.GetComponent<SpritesAndTitles>();
	}

	public void DownState()
	{
		if (!ResPlace.IsWorking)
		{
			// The press shrink shows only while work is off.
			transform.GetComponent<RectTransform>().localScale = new Vector3(1.1f,-1.1f,1.1f);
		}
	}

	public void UpState()
	{
		transform.GetComponent<RectTransform>().localScale = new Vector3(1.2f,-1.2f,1.2f);
 
		// After a drag the release only clears IsDrugged, so a drop doesn't also start work; with
		// work already on and no drag, nothing changes.
		if (!ResPlace.IsWorking || IsDrugged)
		{
			if (!IsDrugged) 
			{	
				ResPlace.IsWorking = true;
			}
			else
			IsDrugged = false;
		}
	}

	public void BeginDrag()
	{
		if (Index != 0)
		{
			transform.GetComponent<RectTransform>().localScale = new Vector3(1.2f,-1.2f,1.2f);
			IsDrugged = true;
			
			DrugedPic.MakeDrag(Index,IndexOfSlot);
			Nums.text = "";
			ItemSprite.sprite = SprAndTitles.ItemSprites[0];
		}
	}

}
