/*
 * Runs one ability button. Each frame it passes the named ability's cooldown into the cooldown
 * image's material and shrinks the button while the ability is cooling down. Press and release
 * resize it and fire the ability by name, both only while the owner's StatController Hp is below
 * 100.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AbilityBtn : MonoBehaviour
{
    public AbilitiesController Abilities;
    public string Name;
    public Image Cooldown;
    public AllSlotsData AllSlots;
    
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        Cooldown.material.SetFloat("_CurrentHp",Abilities.GetCooldown(Name));
        
        // Any value other than exactly 0 counts as cooling down, so a cooldown that stops slightly
        // above zero keeps the button at 0.85 scale.
        if (Abilities.GetCooldown(Name) != 0)
        {
            GetComponent<RectTransform>().localScale = new Vector3(0.85f, 0.85f, 0.85f);
        }
        else
        {
            GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        }
    }

    public void DownState()
    {
        if (Abilities.gameObject.GetComponent<StatController>().Hp < 100)
        {
            GetComponent<RectTransform>().localScale = new Vector3(0.8f, 0.8f, 0.8f); 
        }
    }
    
    public void UpState()
    {
        if (Abilities.gameObject.GetComponent<StatController>().Hp < 100)
        {
            GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            Abilities.ActivateAbility(Name);
        } 
    }
}
