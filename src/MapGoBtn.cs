using UnityEngine;

/// <summary>
/// Go button of the map's place panel. MapPortalWrapper.Show sets Index and EnterLvl; on release
/// the trip's energy is taken and the fader travels to the island of Index.
/// </summary>
public class MapGoBtn : MonoBehaviour
{
    public int EnterLvl;
    public int Index;
    public EnergyControl Energy;
    public FaderOut Fader;

    // The cost the panel shows in EnergyNeed.
    private const int TripCost = 25;
    // Set once a trip is paid, so a second tap during the fade is not charged again.
    private bool IsGoing;

    public void DownState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 0.9f);
    }

    /// <summary>
    /// With too little energy nothing happens.
    /// </summary>
    public void UpState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        if (!IsGoing && Energy.TakeEnergy(TripCost))
        {
            IsGoing = true;
            Fader.GoToIsland(Index);
        }
    }
}
