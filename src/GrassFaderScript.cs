/*
 * Drives a full-screen overlay: Update copies Alpha and Shift into the Image material every frame,
 * while Show and Close toggle the main camera's blur and tween Alpha to 0.1 or 0 over 0.2 seconds.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;
using UnityEngine.Analytics;
using UnityStandardAssets.ImageEffects;

public class GrassFaderScript : MonoBehaviour
{
    private float Shift;

    private float Alpha;

    private bool Scroll;

    private void Start()
    {
        Alpha = 0f;
        Camera.main.GetComponent<BlurOptimized>().enabled = false;
    }

    private void Update()
    {
        GetComponent<Image>().material.SetFloat("_Alpha", Alpha);
        // Shift is passed as (Shift, -Shift/2, 0, 0), so for Shift 2 the shader gets (2, -1, 0,
        // 0).
        GetComponent<Image>().material.SetVector("_Shift", new Vector4(Shift, -Shift / 2f, 0f, 0f));
        
    }

    public void Show()
    {
        print(Alpha);
        Camera.main.GetComponent<BlurOptimized>().enabled = true;
        Scroll = true;
        DOTween.To(() => Alpha, delegate (float x)
        {
            Alpha = x;
        }, 0.1f, 0.2f);
    }

    public void Close()
    {
        Camera.main.GetComponent<BlurOptimized>().enabled = false;
        Scroll = false;
        DOTween.To(() => Alpha, delegate (float x)
        {
            Alpha = x;
        }, 0f, 0.2f);
    }
}
