/*
 * Answers item-class questions from two id lists. CheckConsumable and CheckSplitable take an
 * inventory position and look up its id in the array fetched in Start, while
 * CheckSplitableFurnance takes an item id directly. An item counts as splittable unless it is
 * listed in NonSplitable.
 */
using UnityEngine;

public class SplitableConsumable : MonoBehaviour 
{
	public int[] Consumable;
	public int[] NonSplitable;

	private int[] Inv;

	// Use this for initialization
	void Start () 
	{
		// Must run before any check, since the checks index Inv.
		Inv = GetComponent<InventoryData>().ArrayOfInventory;
	}

	public bool CheckConsumable(int Index)
	{
		bool WeGotIt = false;

		for (int i = 0; i < Consumable.Length; i++) 
		{
			if (Inv[Index] == Consumable[i])
			{
				WeGotIt = true;
				break;
			}
		}

		return WeGotIt;
	}

	public bool CheckSplitable(int Index)
	{
		bool WeGotIt = true;
		
		for (int i = 0; i < NonSplitable.Length; i++) 
		{
			if (Inv[Index] == NonSplitable[i])
			{
				WeGotIt = false;
				break;
			}
		}
		
		return WeGotIt;
	}

	public bool CheckSplitableFurnance(int Item)
	{
		bool WeGotIt = true;
		
		for (int i = 0; i < NonSplitable.Length; i++) 
		{
			if (Item == NonSplitable[i])
			{
				WeGotIt = false;
				break;
			}
		}
		
		return WeGotIt;
	}
}
