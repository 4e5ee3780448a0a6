/*
 * Boot loader. It optionally wipes saved prefs, preloads build scene 1 with activation held, and
 * runs fade and camera zoom tweens. When loading reaches 0.9 it waits, zooms out to black and
 * loads the last saved scene or Beach.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Loading : MonoBehaviour
{
    AsyncOperation AO;

    bool ready;
    public int VipeIndex;
    public MeshRenderer Fader;
    static int counter = 0;
    
    void Start()
    {
        // A new VipeIndex in the inspector clears all PlayerPrefs once and then stores the new
        // index. A missing key reads as 0.
        if (PlayerPrefs.GetInt("VipeIndex") != VipeIndex)
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("VipeIndex", VipeIndex);
        }
        StartLoading();
        Fader.material.DOColor(new Color(0, 0, 0, 0), 2f);
        Camera.main.DOOrthoSize(1f, 2f).SetEase(Ease.OutQuart);
    }

    public void StartLoading()
    {
        AO = SceneManager.LoadSceneAsync(1, LoadSceneMode.Additive);
        AO.allowSceneActivation = false;
    }

    void Update()
    {
        // With activation held, progress stops at 0.9, so that value counts as loaded. The ready
        // flag starts the closing sequence only once.
        if (AO.progress >= 0.9f && !ready)
        {
            transform.DOScale(2f,1).OnComplete(OkayGo).SetDelay(2);
            ready = true;
        }
    }
    void OkayGo()
    {
        Camera.main.DOKill();
        Camera.main.DOOrthoSize(0f, 3f).OnComplete(FinishCam).SetEase(Ease.InCubic);
        // The fade to black starts 2.8 s in and lasts 0.3 s, ending close to the 3 s zoom.
        Fader.material.DOColor(new Color(0, 0, 0, 1), 0.3f).SetDelay(2.8f);
    }
    void FinishCam()
    {
        // The preloaded scene is let through first, so the load below does not wait behind it.
        AO.allowSceneActivation = true;

        if (PlayerPrefs.HasKey("LastSceneName"))
        {
            SceneManager.LoadScene(PlayerPrefs.GetString("LastSceneName"));
        }
        else
        {
            SceneManager.LoadScene("Beach");
        }
    }
}
