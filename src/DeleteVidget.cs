/*
 * Confirmation popup for deleting an inventory slot. Open records the slot index, moves the popup
 * on screen and pulses it to 1.15 scale and back. Delete empties that slot unless its Type is
 * "QuestItem". Both Delete and Cancel hide the popup by moving it to y 9999.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DeleteVidget : MonoBehaviour
{
    int IndexDeletedItem;
    public AllSlotsData AllData;
    public RectTransform Pop;
    public AudioUiController AudioUiCtrl;
    /// <summary>
    /// Seconds since the widget started, never reset. The click sound plays only once this exceeds
    /// 1, so the Cancel call from Start hides the popup silently.
    /// </summary>
    float StartTimer;
    void Start()
    {
        Cancel();
    }

    // Update is called once per frame
    void Update()
    {
        StartTimer += Time.deltaTime;
    }
    public void Open(int index)
    {
        IndexDeletedItem = index;
        GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        Pop.DOScale(new Vector3(1.15f, 1.15f, 1.15f), 0.1f).OnComplete(Goback);
        
    }
    public void Goback()
    {
        Pop.DOScale(new Vector3(1f, 1f, 1f), 0.1f);
    }
    public void Delete()
    {
        if(AllData.AllSlotsItems[IndexDeletedItem].Type!="QuestItem")
        {
            AllData.AllSlotsItems[IndexDeletedItem].Type = "Empty";
            AllData.CleanupEmptySlots();
            AllData.Refresh();
            GetComponent<RectTransform>().localPosition = new Vector3(0, 9999, 0);
            AudioUiCtrl.BtnPlay();
        }
        else
        {
            GetComponent<RectTransform>().localPosition = new Vector3(0, 9999, 0);
            if(StartTimer>1)
            {
                AudioUiCtrl.BtnPlay();
            }
        }
    }
    public void Cancel()
    {
        GetComponent<RectTransform>().localPosition = new Vector3(0, 9999, 0);
        if(StartTimer>1)
        {
            AudioUiCtrl.BtnPlay();
        }
    }
}
