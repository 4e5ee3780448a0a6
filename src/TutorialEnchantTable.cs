/*
 * Keeps the enchant-table interaction box hidden at scene start until ShowEnchantTable has saved
 * its PlayerPrefs flag; that call saves the flag and shows the box.
 */
using UnityEngine;

public class TutorialEnchantTable : MonoBehaviour
{
    public GameObject InteractionBox;

    private void Start()
    {
    	// Only the exact string "True" counts, so a missing key, which reads as an empty string,
    	// keeps the box hidden.
    	if(PlayerPrefs.GetString("TutorialEnchantTable") != "True")
    	{
    		InteractionBox.SetActive(false);
    	}
    }

    public void ShowEnchantTable()
    {
    	PlayerPrefs.SetString("TutorialEnchantTable", "True");
    	InteractionBox.SetActive(true);
    }
}
