/*
 * On release, starts the assigned FaderOut's Fade.
 */
using UnityEngine;

public class ElementalPortal : MonoBehaviour
{
    public FaderOut Fader;
    void Start()
    {
        
    }

    public void UpState()
    {
        Fader.Fade();
    }
 
}
