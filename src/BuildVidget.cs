/*
 * Opens the recipe scroll, then refreshes every recipe card with the hero's current level.
 * Affordability and level gates therefore reflect the moment the widget is formed.
 */
using UnityEngine;

public class BuildVidget : MonoBehaviour
{
    public BuildDetails[] ReciepiesItems = new BuildDetails[6];
    public StatController HeroStats;
    public ReciepesScroll Dragger;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void FormVidget()
    {
        Dragger.OpenScroll();
        for (int i = 0; i < ReciepiesItems.Length; i++)
        {
            ReciepiesItems[i].FormDetails(HeroStats.Lvl);
        }
    }


}
