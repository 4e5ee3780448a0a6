/*
 * Scales the button down on press; on release it restores full scale, calls Finish on the sharpen
 * widget with this button's Name, then closes all interactions and opens the sharpen one.
 */
using UnityEngine;

public class TransmogBtn : MonoBehaviour
{
	public InteractionControl Interaction; 
	public SharpenVidget Sharpen;
	public string Name;

    private void Start()
    {
        
    }

    public void DownState()
    {
        transform.localScale = new Vector3(.8f, .8f, 1f);
    }

    public void UpState()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
        Sharpen.Finish(Name);
    	Interaction.CloseAll();
    	Interaction.OpenSharpen();
    }
}
