/*
 * On release, plays the UI button sound and then asks the market to buy the option at Index;
 * pressing down does nothing.
 */
using UnityEngine;

public class UnlockOption : MonoBehaviour
{
    public MarketController Market;
    public int Index;
    public AudioUiController AudioUiCtrl;

    private void Start()
    {
        
    }

    public void DownState()
    {
        
    }

    public void UpState()
    {
        AudioUiCtrl.BtnPlay();
        Market.TryToBuy(Index);
    }
}
