/*
 * Runs one smeltery's fuel burn and three smelting slots, kept as row SmelteryIndex of InvData's
 * SmelteryItems (item ids) and SmelteryItemsNums (counts), with column 0 for fuel and columns 1 to
 * 3 for ore. When burning is off and the fuel slot holds an id from FuelArray, FormList takes one
 * fuel unit and starts the burn. It also clears zero-count slots and redraws the sprites, counts
 * and SmeltingSlot indexes. While burning, Update counts down the fuel timer and a timer for each
 * slot whose item is in SmeltingArray. When a slot timer ends, TryToFindEmptySlot places the
 * result and one ore is removed. TryToSwap moves stacks between smeltery slots and the inventory
 * and then calls FormList, while CheckFuel and CheckIfSmelting say which ids each kind of slot
 * accepts.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SmelteryWrapper : MonoBehaviour 
{
	/// <summary>
	/// Row of InvData's smeltery arrays that this wrapper reads and writes.
	/// </summary>
	public int SmelteryIndex;

	//Smelting part------------------------------------------------------

	public TextMeshProUGUI FuelNums;
	public TextMeshProUGUI Slot1Nums;
	public TextMeshProUGUI Slot2Nums;
	public TextMeshProUGUI Slot3Nums;

	public Image FuelPic;
	public Image Slot1Pic;
	public Image Slot2Pic;
	public Image Slot3Pic;

	/// <summary>
	/// Index 0 shows the fuel burning; indices 1 to 3 show each smelting slot at work.
	/// </summary>
	public Image[] Cogs = new Image[4];


	//FuelList
	public int[] FuelArray;
	//ListIn
	public int[] SmeltingArray;
	//ListOut
	public int[] ResultArray;


	public InventoryData InvData;


	public SmeltingSlot FuelSlot;
	public SmeltingSlot Slot1;
	public SmeltingSlot Slot2;
	public SmeltingSlot Slot3;

	public Image Fire;

	/// <summary>
	/// Only indices 1 to 3 are read; after each finished item a slot's timer resets to 10 seconds.
	/// </summary>
	public float[] Timers = new float[4];

	public float TimerFuel;
	/// <summary>
	/// Burn time of one fuel unit; Update divides by it and restores TimerFuel to it, so it must
	/// not be zero.
	/// </summary>
	public float TimerFuelOriginal;

	public bool SmeltingIsOn = false;

	private SpritesAndTitles SprAndTitles;

	public AudioSource FireSound;
	
	// Use this for initialization
	void Start () 
	{
		// SprAndTitles is only set here, so FormList must not run before Start.
		SprAndTitles = InvData.GetComponent<SpritesAndTitles>();

		Fire.material.SetFloat("_Overall",0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (SmeltingIsOn)
		{
			TimerFuel = TimerFuel - Time.deltaTime;

			// The flame progress shows only once the fuel count is 0, meaning the last unit is
			// burning; with TimerFuelOriginal 20 and TimerFuel 5 the progress is 1 - 5/20 = 0.75.
			if (InvData.SmelteryItemsNums[SmelteryIndex,0] == 0)
			{
				Fire.material.SetFloat("_Overall",1);
				Fire.material.SetFloat("_Prograess",1-(TimerFuel/TimerFuelOriginal));
			}
			else Fire.material.SetFloat("_Overall",0);

			// When a burn ends, FormList at once tries to light the next fuel unit; if there is
			// none, the slot loop below still runs for this frame.
			if (TimerFuel  <= 0)
			{
				TimerFuel = TimerFuelOriginal;
				SmeltingIsOn = false;
				FireSound.Stop();
				FormList();
			}

			// Starts at 1 to skip the fuel column.
			for (int i = 1; i < 4; i++)
			{
				if (CheckIfSmeltingList(i))
				{
					Cogs[i].enabled = true;

					Timers[i] = Timers[i] - Time.deltaTime;

					// The result is placed before the ore count drops, because TryToFindEmptySlot
					// reuses slot i only while its count is 1. If slot 1 holds its last ore and no
					// slot is free, slot 1 takes the result at count 2, and the line below brings
					// it to 1.
					if (Timers[i] <= 0)
					{
						Timers[i] = 10;
						TryToFindEmptySlot(i);
						InvData.SmelteryItemsNums[SmelteryIndex,i] = InvData.SmelteryItemsNums[SmelteryIndex,i] - 1;
						if (InvData.SmelteryItemsNums[SmelteryIndex,i] <=0) InvData.SmelteryItems[SmelteryIndex,i] = 0;
						FormList();
					}
				}
				else
				{
					Cogs[i].enabled = false;
				}
			}
		}
		else
		{

			Fire.material.SetFloat("_Overall",0);
			Cogs[0].enabled = false;
			Cogs[1].enabled = false;
			Cogs[2].enabled = false;
			Cogs[3].enabled = false;
		}
		
	}

	/// <summary>
	/// True when slot i's item id appears anywhere in SmeltingArray.
	/// </summary>
	private bool CheckIfSmeltingList(int i)
	{
		bool WeAreGood = false;

		for (int j = 0; j < SmeltingArray.Length; j++) 
		{
			if (InvData.SmelteryItems[SmelteryIndex,i] == SmeltingArray[j])
			{
				WeAreGood = true;
				break;
			}
		}

		return WeAreGood;
	}

	/// <summary>
	/// SmeltingArray and ResultArray are parallel: the input at position j yields ResultArray[j].
	/// The result joins an existing stack of the same item first, else takes the first empty slot
	/// among 1 to 3, else the slot i if its last ore is the one smelting; with none, the item is
	/// lost while the ore is still consumed.
	/// </summary>
	private void TryToFindEmptySlot(int i)
	{
		// Stays 0 only if no match is found; Update calls this only after CheckIfSmeltingList has
		// found one.
		int Index = 0;
		bool HasFoundSameItem = false;
		//let's find Out what array we have
		for (int j = 0; j < SmeltingArray.Length; j++) 
		{
			if (InvData.SmelteryItems[SmelteryIndex,i] == SmeltingArray[j])
			{
				Index = j;
				break;
			}
		}


		//Let's look if there are new or already items
		
		for (int k = 1; k < 4; k++) 
		{
			// Slot i itself is also scanned, so a result equal to its own input stacks back into
			// it.
			if (InvData.SmelteryItems[SmelteryIndex,k] == ResultArray[Index])
			{
				HasFoundSameItem = true;
				InvData.SmelteryItemsNums[SmelteryIndex,k] = InvData.SmelteryItemsNums[SmelteryIndex,k] + 1;
				break;
			}
		}

		if (!HasFoundSameItem)
		{
			for (int p = 1; p < 4; p++) 
			{
				// Id 0 marks an empty slot, which FormList guarantees for every zero-count slot.
				if (InvData.SmelteryItems[SmelteryIndex,p] == 0)
				{
					InvData.SmelteryItems[SmelteryIndex,p] = ResultArray[Index];
					InvData.SmelteryItemsNums[SmelteryIndex,p] = InvData.SmelteryItemsNums[SmelteryIndex,p] + 1;
					break;
				}
				// With no empty slot, the slot whose last ore is smelting takes the result.
				if (p == 3 && InvData.SmelteryItemsNums[SmelteryIndex,i] == 1)
				{
					InvData.SmelteryItems[SmelteryIndex,i] = ResultArray[Index];
					InvData.SmelteryItemsNums[SmelteryIndex,i] = InvData.SmelteryItemsNums[SmelteryIndex,i] + 1;
				}
			}
		}
	}


	/// <summary>
	/// Lighting takes one fuel unit from column 0; with a count of 3 it drops to 2. Because
	/// TryToSwap calls this too, dropping fuel into the slot starts the burn.
	/// </summary>
	public void FormList()
	{
		if (!SmeltingIsOn)
		{
			Cogs[0].enabled = false;

			for (int i = 0; i < FuelArray.Length; i++) 
			{
				if (InvData.SmelteryItems[SmelteryIndex,0] == FuelArray[i])
				{
					FireSound.Play();
					SmeltingIsOn = true;
					InvData.SmelteryItemsNums[SmelteryIndex,0] = InvData.SmelteryItemsNums[SmelteryIndex,0] - 1;
					Cogs[0].enabled = true;
					break;
				}
			}
		}

		// Any slot whose count reaches 0 is reset to id 0, so later checks can treat 0 as empty.
		for (int i = 0; i < 4; i++) 
		{
			if (InvData.SmelteryItemsNums[SmelteryIndex,i] == 0)
			InvData.SmelteryItems[SmelteryIndex,i] = 0;
		}

		 
		// Ids index ItemSprites directly, so each id must be below its length.
		FuelPic.sprite =  SprAndTitles.ItemSprites[InvData.SmelteryItems[SmelteryIndex,0]];
		Slot1Pic.sprite =  SprAndTitles.ItemSprites[InvData.SmelteryItems[SmelteryIndex,1]];
		Slot2Pic.sprite =  SprAndTitles.ItemSprites[InvData.SmelteryItems[SmelteryIndex,2]];
		Slot3Pic.sprite =  SprAndTitles.ItemSprites[InvData.SmelteryItems[SmelteryIndex,3]];

		FuelSlot.Index = InvData.SmelteryItems[SmelteryIndex,0];
		Slot1.Index = InvData.SmelteryItems[SmelteryIndex,1];
		Slot2.Index = InvData.SmelteryItems[SmelteryIndex,2];
		Slot3.Index = InvData.SmelteryItems[SmelteryIndex,3];


		FuelNums.text = InvData.SmelteryItemsNums[SmelteryIndex,0].ToString();
		Slot1Nums.text = InvData.SmelteryItemsNums[SmelteryIndex,1].ToString();
		Slot2Nums.text = InvData.SmelteryItemsNums[SmelteryIndex,2].ToString();
		Slot3Nums.text = InvData.SmelteryItemsNums[SmelteryIndex,3].ToString();

		// A zero count is shown as blank text.
		if (FuelNums.text == "0") FuelNums.text = "";
		if (Slot1Nums.text == "0") Slot1Nums.text = "";
		if (Slot2Nums.text == "0") Slot2Nums.text = "";
		if (Slot3Nums.text == "0") Slot3Nums.text = "";
	}



	/// <summary>
	/// True for id 0, so the fuel slot can be emptied, or for any id in FuelArray.
	/// </summary>
	public bool CheckFuel(int Item)
	{
		bool GoTo = false;

		if (Item == 0) GoTo = true;

		for (int i = 0; i < FuelArray.Length; i++) 
		{
			if (Item == FuelArray[i])
			{
				GoTo = true;
			}
		}

		return GoTo;
	}

	/// <summary>
	/// True for id 0 or any id in SmeltingArray.
	/// </summary>
	public bool CheckIfSmelting(int Item)
	{
		bool GoTo = false;

		if (Item == 0) GoTo = true;

		for (int i = 0; i < SmeltingArray.Length; i++) 
		{
			if (Item == SmeltingArray[i])
			{
				GoTo = true;
			}
		}
		
		return GoTo;
	}

	/// <summary>
	/// Ids of 500 or more are smeltery slots (500 plus the column); lower ids are inventory
	/// positions. Different items swap id and count, while the same item merges into To if
	/// CheckSplitableFurnance allows it and otherwise swaps only the counts.
	/// </summary>
	public void TryToSwap(int From, int To)
	{
		if (From!= To)
		{
			//card to card
			if ((From>=500)&&(To>=500))
			{
				// Both values drop below 500 here, so the two later branches do not also fire for
				// a slot-to-slot move.
				To = To - 500;
				From = From - 500;

				if (InvData.SmelteryItems[SmelteryIndex,To] != InvData.SmelteryItems[SmelteryIndex,From])
				{
					int MyFrom = InvData.SmelteryItems[SmelteryIndex,To];
					InvData.SmelteryItems[SmelteryIndex,To] = InvData.SmelteryItems[SmelteryIndex,From];
					InvData.SmelteryItems[SmelteryIndex,From] = MyFrom;
					
					int MyNums = InvData.SmelteryItemsNums[SmelteryIndex,To];
					InvData.SmelteryItemsNums[SmelteryIndex,To] = InvData.SmelteryItemsNums[SmelteryIndex,From];
					InvData.SmelteryItemsNums[SmelteryIndex,From] = MyNums;
				}
				else
				{
					if(InvData.GetComponent<SplitableConsumable>().CheckSplitableFurnance(InvData.SmelteryItems[SmelteryIndex,From]))
					{
						InvData.SmelteryItemsNums[SmelteryIndex,To] = InvData.SmelteryItemsNums[SmelteryIndex,To] + InvData.SmelteryItemsNums[SmelteryIndex,From];
						InvData.SmelteryItems[SmelteryIndex,From] = 0;
						InvData.SmelteryItemsNums[SmelteryIndex,From] = 0;
					}
					else
					{
						int MyFrom = InvData.SmelteryItems[SmelteryIndex,From];
						InvData.SmelteryItems[SmelteryIndex,From] = InvData.SmelteryItems[SmelteryIndex,To];
						InvData.SmelteryItems[SmelteryIndex,To] = MyFrom;
						
						int MyNums = InvData.SmelteryItemsNums[SmelteryIndex,From];
						InvData.SmelteryItemsNums[SmelteryIndex,From] = InvData.SmelteryItemsNums[SmelteryIndex,To];
						InvData.SmelteryItemsNums[SmelteryIndex,To] = MyNums;
					}
				} 
			}
			//Invenory to Furnace
			if (From >= 500)
			{
				// From is a smeltery column and To an inventory position; a matching splittable
				// item merges the smeltery stack into the inventory stack.
				From = From - 500;
				if (InvData.ArrayOfInventory[To] != InvData.SmelteryItems[SmelteryIndex,From])
				{
					int MyFrom = InvData.ArrayOfInventory[To];
					InvData.ArrayOfInventory[To] = InvData.SmelteryItems[SmelteryIndex,From];
					InvData.SmelteryItems[SmelteryIndex,From] = MyFrom;
					
					int MyNums = InvData.ArrayOfInventoryNums[To];
					InvData.ArrayOfInventoryNums[To] = InvData.SmelteryItemsNums[SmelteryIndex,From];
					InvData.SmelteryItemsNums[SmelteryIndex,From] = MyNums;
				}
				else
				{
					if(InvData.GetComponent<SplitableConsumable>().CheckSplitableFurnance(InvData.SmelteryItems[SmelteryIndex,From]))
					{
						InvData.ArrayOfInventoryNums[To] = InvData.ArrayOfInventoryNums[To] + InvData.SmelteryItemsNums[SmelteryIndex,From];
						InvData.SmelteryItems[SmelteryIndex,From] = 0;
						InvData.SmelteryItemsNums[SmelteryIndex,From] = 0;
					}
					else
					{
						int MyFrom = InvData.SmelteryItems[SmelteryIndex,From];
						InvData.SmelteryItems[SmelteryIndex,From] = InvData.ArrayOfInventory[To];
						InvData.ArrayOfInventory[To] = MyFrom;

						int MyNums = InvData.SmelteryItemsNums[SmelteryIndex,From];
						InvData.SmelteryItemsNums[SmelteryIndex,From] = InvData.ArrayOfInventoryNums[To];
						InvData.ArrayOfInventoryNums[To] = MyNums;
					}
				} 
			}
			//Crafting Slot to Invenory
			if (To >= 500)
			{
				// To is a smeltery column and From an inventory position; a matching splittable
				// item moves the whole inventory stack into the smeltery slot.
				To = To - 500;
				if (InvData.SmelteryItems[SmelteryIndex,To] != InvData.ArrayOfInventory[From])
				{
					int MyFrom = InvData.ArrayOfInventory[From];
					InvData.ArrayOfInventory[From] = InvData.SmelteryItems[SmelteryIndex,To];
					InvData.SmelteryItems[SmelteryIndex,To] = MyFrom;

					int MyNums = InvData.ArrayOfInventoryNums[From];
					InvData.ArrayOfInventoryNums[From] = InvData.SmelteryItemsNums[SmelteryIndex,To];
					InvData.SmelteryItemsNums[SmelteryIndex,To] = MyNums;
				}
				else
				{
					if(InvData.GetComponent<SplitableConsumable>().CheckSplitableFurnance(InvData.SmelteryItems[SmelteryIndex,To]))
					{
						InvData.SmelteryItemsNums[SmelteryIndex,To] = InvData.SmelteryItemsNums[SmelteryIndex,To] + InvData.ArrayOfInventoryNums[From];
						InvData.ArrayOfInventory[From] = 0;
						InvData.ArrayOfInventoryNums[From] = 0;
					}
					else
					{
						int MyFrom = InvData.ArrayOfInventory[From];
						InvData.ArrayOfInventory[From] = InvData.SmelteryItems[SmelteryIndex,To];
						InvData.SmelteryItems[SmelteryIndex,To] = MyFrom;
						
						int MyNums = InvData.ArrayOfInventoryNums[From];
						InvData.ArrayOfInventoryNums[From] = InvData.SmelteryItemsNums[SmelteryIndex,To];
						InvData.SmelteryItemsNums[SmelteryIndex,To] = MyNums;
					}
				} 
			}

		}

		// Runs even when From equals To, so the view is redrawn and fuel may be lit.
		FormList();
	}
}
