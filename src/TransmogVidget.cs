/*
 * Holds slot data and a recipe scroller; its Start and FormVidget bodies are empty.
 */
using UnityEngine;

public class TransmogVidget : MonoBehaviour
{
    public AllSlotsData AllData;
    public ReciepesScroll Dragger;

    private void Start()
    {
        
    }

    public void FormVidget()
    {
        
    }
}
