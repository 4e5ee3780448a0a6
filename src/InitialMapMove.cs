/*
 * Animates the map in on scene start and places its first child at a spot chosen by the scene name
 * saved under LastSceneName.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class InitialMapMove : MonoBehaviour
{
    private void Start()
    {
        base.transform.localPosition = new Vector3(120f, 0f, 0f);
        // The map slides from (120, 0, 0) to (0, 150, 0) over five seconds, easing out quartically
        // so most of the travel happens early.
        base.transform.DOLocalMove(new Vector3(0f, 150f, 0f), 5f, false).SetEase(Ease.OutQuart);
        // Any saved name other than the five checked leaves the first child where it is.
        if (PlayerPrefs.GetString("LastSceneName") == "Beach")
        {
            base.transform.GetChild(0).transform.localPosition = new Vector3(-140f, 0f, 80f);
        }

        if (PlayerPrefs.GetString("LastSceneName") == "IslandA")
        {
            base.transform.GetChild(0).transform.localPosition = new Vector3(-70f, 0f, -80f);
        }

        if (PlayerPrefs.GetString("LastSceneName") == "IslandB") {
            base.transform.GetChild(0).transform.localPosition = new Vector3(110f, 0f, -84f);
        }

        if (PlayerPrefs.GetString("LastSceneName") == "Darkwood")
        {
            base.transform.GetChild(0).transform.localPosition = new Vector3(162f, 0f, 105f);
        }

        if (PlayerPrefs.GetString("LastSceneName") == "Darkwood2")
        {
            base.transform.GetChild(0).transform.localPosition = new Vector3(177f, 0f, 170f);
        }

    }
    private void Update()
    {
    }
}
