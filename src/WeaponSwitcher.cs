/*
 * Shows one weapon model and its matching UI element at a time, chosen by name, and saves the
 * chosen index in PlayerPrefs so that Start restores it when the scene loads again.
 */
using UnityEngine;

public class WeaponSwitcher : MonoBehaviour
{
	public GameObject Weapons;
    public GameObject[] WeaponsArray;
    public GameObject[] WeaponsUiArray;
    public int CurrentWeapon;

    private void Start()
    {
    	CurrentWeapon = PlayerPrefs.GetInt("CurrentWeapon");
    	// Only slot 0 is switched off here. A missing key reads as 0, so slot 0 is switched
    	// straight back on.
    	WeaponsArray[0].SetActive(false);
    	WeaponsArray[CurrentWeapon].SetActive(true);
    }

    private void Update()
    {
        
    }

    public void SwitchWeapon(string Name)
    {
    	// Names must match exactly. Any unmatched name keeps index 0, the first slot, while
    	// "Mace", for example, gives 13.
    	int index = 0;

        if(Name == "Stick") {index = 0;}
        if(Name == "Sword1") {index = 1;}
        if(Name == "Sword2") {index = 2;}
        if(Name == "Sword3") {index = 3;}
        if(Name == "Sword") {index = 4;}
        if(Name == "Sabre") {index = 5;}
        if(Name == "Katana") {index = 6;}
        if(Name == "Carrot Sword") {index = 7;}
        if(Name == "Soul Sword") {index = 8;}
        if(Name == "Battle Axe") {index = 9;}
        if(Name == "Sabre2") {index = 10;}
        if(Name == "Club") {index = 11;}
        if(Name == "Sharp Club") {index = 12;}
        if(Name == "Mace") {index = 13;}
        if(Name == "Iron Mace") {index = 14;}
        if(Name == "Hummer") {index = 15;}

        CurrentWeapon = index;
        // Both arrays are indexed by WeaponsArray.Length, so WeaponsUiArray must be at least that
        // long.
        for (int i = 0; i < WeaponsArray.Length; i++) 
    	{
     	  WeaponsArray[i].SetActive(false);
          WeaponsUiArray[i].SetActive(false);
    	}

        WeaponsArray[index].SetActive(true);
        WeaponsUiArray[index].SetActive(true);
        PlayerPrefs.SetInt("CurrentWeapon", CurrentWeapon);
    } 
}
