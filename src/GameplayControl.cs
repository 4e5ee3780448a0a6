using UnityEngine;
using UnityEngine.SceneManagement;
public class GameplayControl : MonoBehaviour
{
    public FaderOut Fader;
    // Start is called before the first frame update
    void Start()
    {
  
    }
    /// <summary>
    /// The flag is saved before the fade, so it is already set when the Map scene loads.
    /// </summary>
    public void Die()
    {
        PlayerPrefs.SetInt("RecentlyDied", 1);
        Fader.Fade();
    }

}
