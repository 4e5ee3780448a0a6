/*
 * Keeps a count of sweets saved in PlayerPrefs and shows it in SweetsT.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class MenuData : MonoBehaviour
{
    public int Sweets;
    public TextMeshProUGUI SweetsT;
    void Start()
    {
        // On the first launch the FirstLaunch key reads 0, so sweets are stored as 0 before they
        // are loaded.
        if(PlayerPrefs.GetInt("FirstLaunch")==0){
            PlayerPrefs.SetInt("FirstLaunch",1);
            Sweets = 0;
            PlayerPrefs.SetInt("Sweets",0);
        }
        Sweets = PlayerPrefs.GetInt("Sweets");
        SweetsT.text = Sweets.ToString();
    }


    /// <summary>
    /// Adds the signed amount, saves the total and refreshes the text.
    /// </summary>
    public void ChangeSweets(int _sweets){
    	Sweets+=_sweets;
    	PlayerPrefs.SetInt("Sweets",Sweets);
    	SweetsT.text = Sweets.ToString();
    }

    void Update()
    {
        
    }
}
