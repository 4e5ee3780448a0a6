using System;
using UnityEngine;

/// <summary>
/// Travel energy on the map, 0 to 100, shown as a whole part and hundredths. It refills with
/// time, also while the game is closed, and is kept in PlayerPrefs: the exact value in "Energy"
/// and the time it was saved in "EnergySavedTime". A first launch starts full.
/// </summary>
public class EnergyControl : MonoBehaviour
{
    public int Energy;
    public int IntDeltaPart;

    // One point a minute: an empty bar is full again after 100 minutes.
    private const float RefillPerSecond = 1f / 60f;
    private float ExactEnergy;

    void Start()
    {
        ExactEnergy = PlayerPrefs.HasKey("Energy") ? PlayerPrefs.GetFloat("Energy") : 100f;
        // The time away from the map refills too.
        if (PlayerPrefs.GetString("EnergySavedTime") != "")
        {
            ExactEnergy += (float)(DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("EnergySavedTime"))).TotalSeconds * RefillPerSecond;
        }
        SetEnergy(ExactEnergy);
    }

    void Update()
    {
        SetEnergy(ExactEnergy + Time.deltaTime * RefillPerSecond);
    }

    /// <summary>
    /// Takes the amount when there is enough and tells whether it did; with too little nothing
    /// changes.
    /// </summary>
    public bool TakeEnergy(int amount)
    {
        if (ExactEnergy < amount)
        {
            return false;
        }
        SetEnergy(ExactEnergy - amount);
        return true;
    }

    /// <summary>
    /// Keeps the value within 0 to 100, splits it for the panel and saves it with the time.
    /// </summary>
    void SetEnergy(float value)
    {
        ExactEnergy = Mathf.Clamp(value, 0f, 100f);
        Energy = (int)ExactEnergy;
        IntDeltaPart = (int)((ExactEnergy - Energy) * 100);
        PlayerPrefs.SetFloat("Energy", ExactEnergy);
        PlayerPrefs.SetString("EnergySavedTime", DateTime.Now.ToString("o"));
    }
}
