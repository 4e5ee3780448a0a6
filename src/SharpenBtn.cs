/*
 * Press-and-release button: it shrinks to 0.75 on press and returns to 0.8 on release. On release
 * it closes the other views and opens the transmog view, but only when SharpenVidget counts enough
 * essence.
 */
using UnityEngine;
using UnityEngine.UI;

public class SharpenBtn : MonoBehaviour
{
    public InteractionControl Interaction;
    public SharpenVidget SharpenV;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void DownState()
    {
        
        transform.localScale = new Vector3(0.75f, 0.75f, 1f);
    }

    public void UpState()
    {
        
        transform.localScale = new Vector3(0.8f, 0.8f, 1f);

        if (SharpenV.CheckIfEnough()) {
            Interaction.CloseAll();
            Interaction.OpenTransmog();
        }
            

    }
}
