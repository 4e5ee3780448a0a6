using UnityEngine;

/// <summary>
/// A place on the world map; a tap opens its panel. Index (1 to 5: Beach, IslandA, IslandB,
/// Darkwood, Ruins) and EnterLvl are set in the inspector.
/// </summary>
public class MapPlaceClick : MonoBehaviour
{
    public int Index;
    public int EnterLvl;
    public MapPortalWrapper PortalPanel;

    // Called only when the press and the release are both on this place, so the end of a map pan
    // over it opens nothing.
    void OnMouseUpAsButton()
    {
        PortalPanel.Show(Index, EnterLvl);
    }
}
