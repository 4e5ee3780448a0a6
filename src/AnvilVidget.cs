/*
 * Opens the recipe scroll through Dragger, then has each WorkbenchDetails entry in ReciepiesItems
 * rebuild itself; the array defaults to three slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnvilVidget : MonoBehaviour
{
    public ReciepesScroll Dragger;

    public WorkbenchDetails[] ReciepiesItems = new WorkbenchDetails[3];
    // Use this for initialization
    void Start()
    {

    }

    public void FormVidget()
    {
        Dragger.OpenScroll();
        for (int i = 0; i < ReciepiesItems.Length; i++)
        {
            ReciepiesItems[i].FormDetails();
        }
    }
}
