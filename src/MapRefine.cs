using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using TMPro;
using lanriniaCharacterController;

/// <summary>
/// Counts whole seconds since this scene started into a static field that other scripts can read.
/// </summary>
public class MapRefine : MonoBehaviour
{
    float TimerForRefineSaver;
    void Start()
    {
        // Reset here because static fields keep their value across scene loads.
        MapRefineBoxStaic.MapSavedSeconds = 0;
    }

    void Update()
    {
        // Time beyond one second is carried into the next second when the timer resets.
        if (TimerForRefineSaver < 1)
        {
            TimerForRefineSaver += Time.deltaTime;
        }
        else
        {
            TimerForRefineSaver += Time.deltaTime - 1;
            MapRefineBoxStaic.MapSavedSeconds += 1;
        }
    }
}
public static class MapRefineBoxStaic
{
    public static int MapSavedSeconds;
}
