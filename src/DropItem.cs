/*
 * Handles pressing an inventory entry: pressing shrinks it to 0.8, and releasing restores its
 * scale, zeroes the item and count at Index2 in BackpackData and rebuilds the list through
 * FormList.
 */
using System;
using UnityEngine;

public class DropItem : MonoBehaviour
{
    public int Index;
    public int Index2;
    public InventoryData BackpackData;
    public InventoryScreen BackpackScreen;
    void Start()
    {
        
    }

    

    public void DownState()
    {
        transform.localScale = new Vector3(0.8f, 0.8f, 1f);
    }
    public void UpState()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
        BackpackData.ArrayOfInventory[Index2] = 0;
        BackpackData.ArrayOfInventoryNums[Index2] = 0;
        BackpackScreen.FormList();
    }
}
