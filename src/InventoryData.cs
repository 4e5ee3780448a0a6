/*
 * Holds parallel item-id and count arrays for the inventory, chests, resource places, loot,
 * smeltery and fireplace. Start loads them from PlayerPrefs, and Save writes back the same keys.
 * Only row 0 of the chests, smeltery and fireplace is persisted, along with all three rows of
 * resource places. Loot stays in memory.
 */
using UnityEngine;

public class InventoryData : MonoBehaviour
{
	/// <summary>
	/// Empty in code, so its length comes from serialized inspector data. ArrayOfInventoryNums must
	/// be at least as long, because both loops index it with the same l.
	/// </summary>
	public int[] ArrayOfInventory = new int[0];
	public int[] ArrayOfInventoryNums = new int[0];
	public int[,] ResourcePlaces = new int[3,4];
	public int[,] ResourcePlacesNums = new int[3,4];
	public int[,] ChestsItems = new int[3,16];
	public int[,] ChestsItemsNums = new int[3,16];
	public int[,] LootItems = new int[6,6];
	public int[,] LootItemsNums = new int[6,6];
	public int[,] SmelteryItems = new int[2,4];
	public int[,] SmelteryItemsNums = new int[2,4];
	public int[,] FireplaceItems = new int[2,4];
	public int[,] FireplaceItemsNums = new int[2,4];

		void Start ()
		{
			for(int l = 0; l < ArrayOfInventory.Length; l++)
			{
				ArrayOfInventory[l] = PlayerPrefs.GetInt("Inv" + l);
				ArrayOfInventoryNums[l] = PlayerPrefs.GetInt("InvNums" + l);
			}

			// Seeds column 0 of each of the six loot rows with id 30 and count 10. These values
			// are never loaded or saved.
			for(int l = 0; l < 6; l++)
			{
				LootItems[l,0]=30;
				LootItemsNums[l,0]=10;
			}

			for(int l = 0; l < 16; l++)
			{
				ChestsItems[0,l] = PlayerPrefs.GetInt("ChestItems" + l);
				ChestsItemsNums[0,l] = PlayerPrefs.GetInt("ChestItemsNums" + l);
			}

			for(int l = 0; l < 4; l++)
			{
				// Keys join the row digit and the column, so row 1, column 2 becomes
				// "ResourcePlaces12".
				ResourcePlaces[0,l] = PlayerPrefs.GetInt("ResourcePlaces0" + l);
				ResourcePlacesNums[0,l] = PlayerPrefs.GetInt("ResourcePlacesNums0" + l);
				ResourcePlaces[1,l] = PlayerPrefs.GetInt("ResourcePlaces1" + l);
				ResourcePlacesNums[1,l] = PlayerPrefs.GetInt("ResourcePlacesNums1" + l);
				ResourcePlaces[2,l] = PlayerPrefs.GetInt("ResourcePlaces2" + l);
				ResourcePlacesNums[2,l] = PlayerPrefs.GetInt("ResourcePlacesNums2" + l);
				SmelteryItems[0,l] = PlayerPrefs.GetInt("SmelteryItems" + l);
				SmelteryItemsNums[0,l] = PlayerPrefs.GetInt("SmelteryItemsNums" + l);
				FireplaceItems[0,l] = PlayerPrefs.GetInt("FireplaceItems" + l);
				FireplaceItemsNums[0,l] = PlayerPrefs.GetInt("FireplaceItemsNums" + l);
			}

			// GetInt returns 0 when the key is missing, so this branch runs only on the first
			// launch. It seeds slots 8 to 10 with ids 1, 2 and 3 and a count of 6 each, which
			// needs an inventory length of at least 11. The seeded items persist only once Save
			// runs.
			if(PlayerPrefs.GetInt("FirstLaunchRes")==0)
			{
				PlayerPrefs.SetInt("FirstLaunchRes",1);
				ArrayOfInventory[8]=1;
				ArrayOfInventory[9]=2;
				ArrayOfInventory[10]=3;
				ArrayOfInventoryNums[8]=6;
				ArrayOfInventoryNums[9]=6;
				ArrayOfInventoryNums[10]=6;
			}
		}

		/// <summary>
		/// Writes exactly the keys that Start reads, so a value survives only if it sits in a
		/// persisted row.
		/// </summary>
		public void Save()
		{
			for(int l = 0; l < ArrayOfInventory.Length; l++)
			{
				PlayerPrefs.SetInt("Inv" + l, ArrayOfInventory[l]);
				PlayerPrefs.SetInt("InvNums" + l, ArrayOfInventoryNums[l]);
			}

			for(int l = 0; l < 16; l++)
			{
				PlayerPrefs.SetInt("ChestItems" + l, ChestsItems[0,l]);
				PlayerPrefs.SetInt("ChestItemsNums" + l, ChestsItemsNums[0,l]);
			}

			for(int l = 0; l < 4; l++)
			{
				PlayerPrefs.SetInt("ResourcePlaces0" + l, ResourcePlaces[0,l]);
				PlayerPrefs.SetInt("ResourcePlacesNums0" + l, ResourcePlacesNums[0,l]);
				PlayerPrefs.SetInt("ResourcePlaces1" + l, ResourcePlaces[1,l]);
				PlayerPrefs.SetInt("ResourcePlacesNums1" + l, ResourcePlacesNums[1,l]);
				PlayerPrefs.SetInt("ResourcePlaces2" + l, ResourcePlaces[2,l]);
				PlayerPrefs.SetInt("ResourcePlacesNums2" + l, ResourcePlacesNums[2,l]);
				PlayerPrefs.SetInt("SmelteryItems" + l, SmelteryItems[0,l]);
				PlayerPrefs.SetInt("SmelteryItemsNums" + l, SmelteryItemsNums[0,l]);
				PlayerPrefs.SetInt("FireplaceItems" + l, FireplaceItems[0,l]);
				PlayerPrefs.SetInt("FireplaceItemsNums" + l, FireplaceItemsNums[0,l]);
			}
		}
}
