using UnityEngine;
using UnityEngine.SceneManagement;

public class LoaderController : MonoBehaviour
{
    AsyncOperation AO;
    bool started;
    void Start()
    {

    }

    public void StartLoading()
    {
        // Activation is held back until progress reaches 0.9; then the held load is let through and
        // the scene is loaded again in single mode, once.
        AO = SceneManager.LoadSceneAsync(1, LoadSceneMode.Additive);
        AO.allowSceneActivation = false;
        started = true;
    }

    void Update()
    {
        if (started)
        {
            // Progress stops at 0.9 while activation is held, so the bar scales to at most 9.
            GetComponent<RectTransform>().localScale = new Vector3(AO.progress * 10, 1, 1);
            if (AO.progress >= 0.9f)
            {
                started = false;
                AO.allowSceneActivation = true;
                SceneManager.LoadScene(1);
            }
        }
    }
}
