/*
 * Drag source for one smeltery slot: Index is the shown item id, which SmelteryWrapper.FormList
 * sets, and IndexOfSlot is the id passed to DraggedItem when a drag begins.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SmeltingSlot : MonoBehaviour 
{
	public int Index;
	public int IndexOfSlot;

	private SpritesAndTitles SprAndTitles;

	public Image ItemSprite;
	public TextMeshProUGUI Nums;

	public DraggedItem DrugedPic;

	private bool IsDrugged = false;


	public InventoryData InvData;
	

	// Use this for initialization
	void Start () 
	{
		SprAndTitles = InvData.GetComponent<SpritesAndTitles>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


	public void UpState()
	{
		if (IsDrugged) 
		{
			IsDrugged = false;
		}
	}

	public void BeginDrag()
	{
		// An empty slot (Index 0) can't be dragged; a drag blanks the count and shows sprite 0
		// while DraggedItem carries the item.
		if (Index != 0)
		{
			IsDrugged = true;
			
			DrugedPic.MakeDrag(Index,IndexOfSlot);
			Nums.text = "";
			ItemSprite.sprite = SprAndTitles.ItemSprites[0];
		}
	}
}
