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
        // Activation is held back; the scene is then loaded again in single mode once progress
        // reaches 0.9.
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
                SceneManager.LoadScene(1);
            }
        }
    }
}
