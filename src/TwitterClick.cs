/*
 * Opens an external web page in response to a press, choosing which page by the integer tw.
 */
using UnityEngine;

public class TwitterClick : MonoBehaviour
{
	public int tw;

    private void Start()
    {
        
    }

    /// <summary>
    /// tw values 0 to 4 each open a different page. Every test is a separate if on the same value,
    /// so at most one page opens, and any other value opens nothing.
    /// </summary>
    public void DownState()
    {
    	if(tw == 1)
    	{
    		Application.OpenURL("https://twitter.com/example_studio");
    	} 

    	if(tw == 0)
    	{
    		Application.OpenURL("https://soundcloud.com/example_composer");
    	}

        if(tw == 2)
        {
            Application.OpenURL("https://www.patreon.com/example_studio");
        }

        if(tw == 3)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
        }

        if(tw == 4)
        {
            Application.OpenURL("https://discord.gg/EXAMPLE");
        }
    }
}
