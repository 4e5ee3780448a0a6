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
        MapRefineBoxStaic.MapSavedMs = 0;
    }

    void Update()
    {
        // Any time beyond one second is thrown away when the timer resets, so the count runs
        // slightly slow.
        if (TimerForRefineSaver < 1)
        {
            TimerForRefineSaver += Time.deltaTime;
        }
        else
        {
            TimerForRefineSaver = 0;
            MapRefineBoxStaic.MapSavedMs += 1;
        }
    }
}
public static class MapRefineBoxStaic
{
    public static int MapSavedMs;
}
