/*
 * Pops up a message panel for one map place and, for two of the places, ties it to the coin stock
 * held in the first twelve slots of AllData. FormVidget plays a short scale bounce, then moves the
 * matching message into view and parks the rest at y 9999. For "Well" it calls CheckCoins to
 * decide whether the coin button shows. For "Lucky" it calls RemoveCoin, which merges all coin
 * stacks, takes one coin away and has AllData refresh.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MessageVidget : MonoBehaviour
{
    public RectTransform CoinBtn;
    public RectTransform GoblinMessage;
    public RectTransform CaveMessage;
    public RectTransform LuckyMessage;
    public RectTransform GateMessage;
    public RectTransform WellMessage;
    public AllSlotsData AllData;
    void Start()
    {
        
    }

    public void FormVidget(string Place)
    {
        // Kills the earlier scale tween on the RectTransform before the new bounce starts.
        GetComponent<RectTransform>().DOKill();
        // Grows to 1.05 over 0.1 s, then FinishBounce returns it to 1 over another 0.1 s.
        GetComponent<RectTransform>().DOScale(new Vector3(1.05f,1.05f,1.05f),0.1f).SetEase(Ease.OutSine).OnComplete(FinishBounce);
        // Place is matched against exact strings; an unknown value plays the bounce and leaves
        // every message where it was.
        if (Place == "Cave")
        {
            CaveMessage.localPosition = new Vector3(0, 0, 0);
            GateMessage.localPosition = new Vector3(0, 9999, 0);
            LuckyMessage.localPosition = new Vector3(0, 9999, 0);
            WellMessage.localPosition = new Vector3(0, 9999, 0);
            GoblinMessage.localPosition = new Vector3(0, 9999, 0);
        }

        if (Place == "Gate")
        {
            CaveMessage.localPosition = new Vector3(0, 9999, 0);
            GateMessage.localPosition = new Vector3(0, 0, 0);
            WellMessage.localPosition = new Vector3(0, 9999, 0);
            LuckyMessage.localPosition = new Vector3(0, 9999, 0);
            GoblinMessage.localPosition = new Vector3(0, 9999, 0);
        }
        if (Place == "Well")
        {
            CaveMessage.localPosition = new Vector3(0, 9999, 0);
            GateMessage.localPosition = new Vector3(0, 9999, 0);
            LuckyMessage.localPosition = new Vector3(0, 9999, 0);
            GoblinMessage.localPosition = new Vector3(0, 9999, 0);
            // With coins, the message moves up to y 55 to make room for CoinBtn at y -238; without
            // coins, CoinBtn is parked at x 9999. Other places leave CoinBtn untouched.
            if (CheckCoins() == true)
            {
                WellMessage.localPosition = new Vector3(0, 55, 0);
                CoinBtn.localPosition = new Vector3(0, -238, 0);
            }
            else
            {
                WellMessage.localPosition = new Vector3(0, 0, 0);
                CoinBtn.localPosition = new Vector3(9999, 0, 0);
            }
        }
        if (Place == "Lucky")
        {
            CaveMessage.localPosition = new Vector3(0, 9999, 0);
            GateMessage.localPosition = new Vector3(0, 9999, 0);
            LuckyMessage.localPosition = new Vector3(0, 0, 0);
            WellMessage.localPosition = new Vector3(0, 9999, 0);
            GoblinMessage.localPosition = new Vector3(0, 9999, 0);
            // Each time the Lucky message opens, one coin is spent if the player has one.
            RemoveCoin();
        }

        if (Place == "Goblin")
        {
            CaveMessage.localPosition = new Vector3(0, 9999, 0);
            GateMessage.localPosition = new Vector3(0, 9999, 0);
            LuckyMessage.localPosition = new Vector3(0, 9999, 0);
            WellMessage.localPosition = new Vector3(0, 9999, 0);
            GoblinMessage.localPosition = new Vector3(0, 0, 0);
        }
    }

    public bool CheckCoins()
    {
        bool Flag = false;
        int CoinCount = 0;
        // Only the first twelve entries are scanned, so AllSlotsItems must hold at least twelve.
        for (int i = 0; i < 12; i++)
        {
            if (AllData.AllSlotsItems[i].Description1 == "Coins")
            {
                CoinCount += AllData.AllSlotsItems[i].Quantity;
            }
        }

        // Returns true once at least one coin exists across all stacks.
        if (CoinCount >= 1)
        {
            Flag = true;
        }
        return Flag;
    }
    /// <summary>
    /// Merges all coin stacks into one, minus a single coin. With zero coins, or none left, no
    /// stack is written.
    /// </summary>
    public void RemoveCoin()
    {
        int CoinCount = 0;
        for (int i = 0; i < 12; i++)
        {
            if (AllData.AllSlotsItems[i].Description1 == "Coins")
            {
                CoinCount += AllData.AllSlotsItems[i].Quantity;
                // Each coin stack is marked Empty with quantity 0 so that the remainder can be
                // written back as one stack. Example: stacks of 3 and 2 give 5, and after the
                // decrement 4 go into the first Empty slot.
                AllData.AllSlotsItems[i].Type = "Empty";
                AllData.AllSlotsItems[i].Quantity = 0;
            }
        }

        CoinCount--;
        // Called between emptying and rewriting, so the write-back loop sees the slots as
        // CleanupEmptySlots leaves them.
        AllData.CleanupEmptySlots();
        for (int i = 0; i < 12; i++)
        {
            // The break keeps the merged count in a single slot.
            if (CoinCount > 0 && AllData.AllSlotsItems[i].Type == "Empty")
            {
                AllData.AllSlotsItems[i].Type = "Resource";
                AllData.AllSlotsItems[i].Description1 = "Coins";
                AllData.AllSlotsItems[i].Quantity = CoinCount;
                break;
            }
        }
        AllData.StaticFieldsCleanup();
        AllData.Refresh();
    }

    public void FinishBounce()
    {
        GetComponent<RectTransform>().DOScale(new Vector3(1f,1f,1f),0.1f).SetEase(Ease.InSine);
    }
}
