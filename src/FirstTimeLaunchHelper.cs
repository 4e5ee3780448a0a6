/*
 * Tracks the first opening of five loot objects across sessions through the PlayerPrefs keys
 * FirstTimeLoot1 to FirstTimeLoot5. Start hides each loot whose key is already 1 and deactivates
 * this helper once all five are recorded. On the first run, while TutorialPrograess is still 0,
 * Start also moves UtilsWrapper and sets that key to 1, so the move happens once. Update polls
 * each active loot's InteractionClick and writes its key the first time the loot is unlocked.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FirstTimeLaunchHelper : MonoBehaviour
{
    public Transform UtilsWrapper;
    public InteractionClick Loot1;
    public InteractionClick Loot2;
    public InteractionClick Loot3;
    public InteractionClick Loot4;
    public InteractionClick Loot5;
    public GameObject LootObject1;
    public GameObject LootObject2;
    public GameObject LootObject3;
    public GameObject LootObject4;
    public GameObject LootObject5;
    private bool Check1;
    private bool Check2;
    private bool Check3;
    private bool Check4;
    private bool Check5;
    void Start()
    {
        // GetInt returns 0 for a missing key, so a fresh install takes this branch.
        if (PlayerPrefs.GetInt("TutorialPrograess") == 0)
        {
            UtilsWrapper.localPosition = new Vector3(-0.4f, 0, -5.8f);
            PlayerPrefs.SetInt("TutorialPrograess", 1);
        }
       
        if (PlayerPrefs.GetInt("FirstTimeLoot1") == 1)
        {
            LootObject1.SetActive(false);
            Check1 = true;
        }
        if (PlayerPrefs.GetInt("FirstTimeLoot2") == 1)
        {
            LootObject2.SetActive(false);
            Check2 = true;
        }
        if (PlayerPrefs.GetInt("FirstTimeLoot3") == 1)
        {
            LootObject3.SetActive(false);
            Check3 = true;
        }
        if (PlayerPrefs.GetInt("FirstTimeLoot4") == 1)
        {
            LootObject4.SetActive(false);
            Check4 = true;
        }
        if (PlayerPrefs.GetInt("FirstTimeLoot5") == 1)
        {
            LootObject5.SetActive(false);
            Check5 = true;
        }
        // Deactivating the helper also stops its Update, so nothing more is polled in this scene.
        if (Check1 && Check2 && Check3 && Check4 && Check5)
        {
            gameObject.SetActive(false);
        }
    }


    public void Update()
    {
        // activeInHierarchy skips loot that Start hid or that is inactive through a parent.
        if (LootObject1.activeInHierarchy)
        {
           
            // IsSavedFirstLoot keeps the key from being written every frame. The loot object stays
            // visible until the next Start hides it.
            if (Loot1.IsLocked == false && Loot1.IsSavedFirstLoot == false)
            {
                Loot1.IsSavedFirstLoot = true;
                PlayerPrefs.SetInt("FirstTimeLoot1", 1);
            }
        
        }
        if (LootObject2.activeInHierarchy)
        {
            if (Loot2.IsLocked == false && Loot2.IsSavedFirstLoot == false)
            {
                Loot2.IsSavedFirstLoot = true;
                PlayerPrefs.SetInt("FirstTimeLoot2", 1);
            }
           
        }
        if (LootObject3.activeInHierarchy)
        {
            if (Loot3.IsLocked == false && Loot3.IsSavedFirstLoot == false)
            {
                Loot3.IsSavedFirstLoot = true;
                PlayerPrefs.SetInt("FirstTimeLoot3", 1);
            }
           
        }
        if (LootObject4.activeInHierarchy)
        {
            if (Loot4.IsLocked == false && Loot4.IsSavedFirstLoot == false)
            {
                Loot4.IsSavedFirstLoot = true;
                PlayerPrefs.SetInt("FirstTimeLoot4", 1);
            }
          
        }
        if (LootObject5.activeInHierarchy)
        {
            if (Loot5.IsLocked == false && Loot5.IsSavedFirstLoot == false)
            {
                Loot5.IsSavedFirstLoot = true;
                PlayerPrefs.SetInt("FirstTimeLoot5", 1);
            }
          
        }
    }
}
