/*
 * Seeds hit points from StatController at Start, raises them through Heal, and pushes the value
 * into HpHandler every frame.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class HealHelper : MonoBehaviour
{
    public int[] HealAmounts;
    public int CurrentHp;
    public HpScript HpHandler;
    public bool NotDead = true;

    private StatController StatCtrl;
    
	void Start ()
    {
        StatCtrl = GetComponent<StatController>();
        CurrentHp = StatCtrl.GetHp();
    }
	
	void Update ()
    {
        HpHandler.CurrentHp = CurrentHp;
	}

    /// <summary>
    /// Index must be within HealAmounts, and the result is capped at 100, so 95 healed by 20 gives
    /// 100.
    /// </summary>
    public void Heal(int Index)
    {      
        if (CurrentHp < 100)
        {
            CurrentHp += HealAmounts[Index];
            if(CurrentHp > 100)
            {
                CurrentHp = 100;
            }
        }
    }
}
