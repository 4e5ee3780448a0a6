/*
 * Shows a countdown to a portal's next unlock. Start reads the stored unlock timestamps, and
 * Update recomputes the time elapsed since each one every frame. The label for ActivePortal shows
 * 23:59:59 minus the elapsed hours, minutes and seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using TMPro;

public class LocationsUnlocker : MonoBehaviour
{
    public string DarkwoodTimeLeft;
    public string RuinsTimeLeft;
    public string LastUnlockedDarkwood;
    public string LastUnlockedRuins;
    public TextMeshProUGUI TimeField;
    public string ActivePortal;
    public TimeSpan TsDarkwood;
    public TimeSpan TsRuins;
    
    void Start()
    {
        LastUnlockedDarkwood = PlayerPrefs.GetString("LastUnlockedDarkwood");
        LastUnlockedRuins = PlayerPrefs.GetString("LastUnlockedRuins");
    }

    void Update()
    {
        // When nothing was stored, the string is empty and the elapsed time is set to 28 hours
        // instead of parsed. Convert.ToDateTime uses the current culture.
        if (LastUnlockedDarkwood != "")
        {
            TsDarkwood = System.DateTime.Now - Convert.ToDateTime(LastUnlockedDarkwood);
        } else
        {
            TsDarkwood = TimeSpan.FromHours(28);
        }
        if (LastUnlockedRuins != "")
        {
            TsRuins = System.DateTime.Now - Convert.ToDateTime(LastUnlockedRuins);
        }
        else
        {
            TsRuins = TimeSpan.FromHours(28);
        }
        if (ActivePortal == "Ruins")
        {
            // For example, 2 h 15 m 30 s elapsed shows "21:44:29". The parts are not zero-padded.
            TimeField.text = (23 - TsRuins.Hours).ToString() + ":" + (59 - TsRuins.Minutes).ToString() + ":" + (59 - TsRuins.Seconds).ToString();
        }
        if (ActivePortal == "Darkwood")
        {
            TimeField.text = (23 - TsDarkwood.Hours).ToString() + ":" + (59 - TsDarkwood.Minutes).ToString() + ":" + (59 - TsDarkwood.Seconds).ToString();
        }

    }
}
