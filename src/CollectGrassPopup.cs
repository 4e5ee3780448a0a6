/*
 * Popup that grows from a collapsed scale to full size while blurring the main camera and
 * shrinking two stick elements away, and reverses all three on Close.
 */
using UnityEngine;
using DG.Tweening;

public class CollectGrassPopup : MonoBehaviour
{
    public RectTransform Stick1;
    public RectTransform Stick2;
    void Start()
    {
        // Start snaps the popup to local y 0 and to its closed scale (0, 0.2, 0), so it stays
        // hidden until Open.
        transform.DOLocalMoveY(0, 0.01f);
        GetComponent<RectTransform>().DOScale(new Vector3(0,0.2f, 0), 0.01f);
    }
    public void Open()
    {
        GetComponent<RectTransform>().DOScale(new Vector3(1f, 1f, 1), 0.3f);
        Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = true;
        Stick1.DOScale(new Vector3(0, 0, 0), 0.2f);
        Stick2.DOScale(new Vector3(0, 0, 0), 0.2f);
    }
    public void Close()
    {
        GetComponent<RectTransform>().DOScale(new Vector3(0,0.2f, 0), 0.1f);
        Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = false;
        Stick1.DOScale(new Vector3(1, 1, 1), 0.2f);
        Stick2.DOScale(new Vector3(1, 1, 1), 0.2f);
    }
}
