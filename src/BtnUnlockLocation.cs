using System;
using UnityEngine;

/// <summary>
/// Unlock button of the map's place panel (MapPortalWrapper.UnlockBtn). On release it unlocks the
/// location the panel shows (LocationsUnlocker.ActivePortal, "Darkwood" or "Ruins") for a day by
/// saving the current time, and shows the go button and the timer in place of the unlock button.
/// </summary>
public class BtnUnlockLocation : MonoBehaviour
{
    public MapPortalWrapper PortalPanel;

    public void DownState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 0.9f);
    }

    public void UpState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        LocationsUnlocker Unlocker = PortalPanel.Unlocker;
        string Now = DateTime.Now.ToString("o");
        if (Unlocker.ActivePortal == "Darkwood")
        {
            PlayerPrefs.SetString("LastUnlockedDarkwood", Now);
            Unlocker.LastUnlockedDarkwood = Now;
        }
        else if (Unlocker.ActivePortal == "Ruins")
        {
            PlayerPrefs.SetString("LastUnlockedRuins", Now);
            Unlocker.LastUnlockedRuins = Now;
        }
        else
        {
            return;
        }
        // The same places MapPortalWrapper.Show gives an unlocked location.
        PortalPanel.UnlockBtn.anchoredPosition = new Vector3(9999, -20, 0);
        PortalPanel.UnlockTimer.anchoredPosition = new Vector3(0, -110, 0);
        PortalPanel.BtnObject.localPosition = new Vector3(-446, -110, 0);
    }
}
