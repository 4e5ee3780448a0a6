/*
 * Drives a full-screen Image used for scene transitions. On Start it fades the Image to
 * transparent black and then disables it. Each public method fades it back to opaque black, and
 * the tween's completion callback loads a scene by name. A single IsFading flag means only the
 * first request takes effect, because nothing here ever clears it. Each request also sets
 * isFadeOut on the music controller, and portal travel also plays a sound through the UI audio
 * controller.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FaderOut : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // DOColor starts from the Image's current color, waits 0.4 s, and takes 1 s to reach alpha
        // 0. OffFader then disables the Image so it no longer draws.
        GetComponent<Image>().DOColor(new Color(0, 0, 0, 0), 1).SetDelay(0.4f).OnComplete(OffFader);
        transform.localPosition = new Vector3(0, 0, 0);
    }
    void OffFader()
    {
        GetComponent<Image>().enabled = false;
    }
    bool IsFading;
    public AudioMusicController AudioMusicCtrl;

    public AudioUiController AudioUiCtrl;
    public void Fade()
    {
        if (IsFading == false)
        {
            // Killing first stops a fade-in that may still be running from Start; if it stayed
            // alive, its OnComplete would disable the Image in the middle of this fade-out.
            GetComponent<Image>().DOKill();
            GetComponent<Image>().enabled = true;
            // Records the scene being left, under the LastSceneName key, before Map is loaded.
            PlayerPrefs.SetString("LastSceneName", SceneManager.GetActiveScene().name);
            GetComponent<Image>().DOColor(new Color(0, 0, 0, 1), 0.5f).OnComplete(LoadMap);


            IsFading = true;
            AudioMusicCtrl.isFadeOut = true;
        }
    }
    public void PortalToDarkwood2()
    {
        if (IsFading == false)
        {
            GetComponent<Image>().DOKill();
            GetComponent<Image>().enabled = true;
            GetComponent<Image>().DOColor(new Color(0, 0, 0, 1), 0.5f).OnComplete(LoadDarkwood2);
            IsFading = true;
            AudioMusicCtrl.isFadeOut = true;
        }
    }
    public void GoToIsland(int IslandIndex)
    {
        // Index 1 to 5 selects Beach, IslandA, IslandB, Darkwood and Darkwood2 in that order. Any
        // other index does nothing.
        if (IslandIndex == 1 && IsFading == false)
        {
            GetComponent<Image>().DOKill();
            GetComponent<Image>().enabled = true;
            GetComponent<Image>().DOColor(new Color(0, 0, 0, 1), 0.5f).OnComplete(ReloadHome);
            IsFading = true;
            AudioMusicCtrl.isFadeOut = true;
            AudioUiCtrl.PortalPlay();
        }
        if (IslandIndex == 2 && IsFading == false)
        {
            GetComponent<Image>().DOKill();
            GetComponent<Image>().enabled = true;
            GetComponent<Image>().DOColor(new Color(0, 0, 0, 1), 0.5f).OnComplete(LoadBear);
            IsFading = true;
            AudioMusicCtrl.isFadeOut = true;
            AudioUiCtrl.PortalPlay();
        }
        if (IslandIndex == 3 && IsFading == false)
        {
            GetComponent<Image>().DOKill();
            GetComponent<Image>().enabled = true;
            GetComponent<Image>().DOColor(new Color(0, 0, 0, 1), 0.5f).OnComplete(LoadRocks);
            IsFading = true;
            AudioMusicCtrl.isFadeOut = true;
            AudioUiCtrl.PortalPlay();
        }
        if (IslandIndex == 4 && IsFading == false)
        {
            GetComponent<Image>().DOKill();
            GetComponent<Image>().enabled = true;
            GetComponent<Image>().DOColor(new Color(0, 0, 0, 1), 0.5f).OnComplete(LoadDarkwood);
            IsFading = true;
            AudioMusicCtrl.isFadeOut = true;
            AudioUiCtrl.PortalPlay();
        }
        if (IslandIndex == 5 && IsFading == false)
        {
            GetComponent<Image>().DOKill();
            GetComponent<Image>().enabled = true;
            GetComponent<Image>().DOColor(new Color(0, 0, 0, 1), 0.5f).OnComplete(LoadDarkwood2);
            IsFading = true;
            AudioMusicCtrl.isFadeOut = true;
            AudioUiCtrl.PortalPlay();
        }
    }
    void ReloadHome()
    {
       SceneManager.LoadScene("Beach");
    }
    void LoadBear()
    {
        SceneManager.LoadScene("IslandA");
    }
    void LoadDarkwood()
    {
        SceneManager.LoadScene("Darkwood");
        AnalyticLogic.AnalyticStartDarkwood();
    }
    void LoadDarkwood2()
    {
        SceneManager.LoadScene("Darkwood2");
        AnalyticLogic.AnalyticStartDarkwood();
    }
    void LoadRocks()
    {
        SceneManager.LoadScene("IslandB");
    }
    void LoadElemental()
    {
        SceneManager.LoadScene("ElementalIsland");
    }
    void LoadMap()
    {
        SceneManager.LoadScene("Map");
    }

}
