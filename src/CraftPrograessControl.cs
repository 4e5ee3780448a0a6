/*
 * Shows a craft progress bar: the first child is stretched along X from 0 to 1 over 1.3 seconds,
 * and the tween's completion calls Finish. The bar is hidden and shown by moving it to y 9999 or y
 * -300. Finish plays the success sound and refreshes the workbench and anvil widgets.
 */
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using UnityEngine;


public class CraftPrograessControl : MonoBehaviour
{
    public RectTransform CraftBtn;
    public InteractionControl Interaction;
    public AudioUiController AudioUiCtrl;
    void Start()
    {
        transform.GetChild(0).DOScaleX(0, 0.1f);
        transform.localPosition = new Vector3(-15, 9999, 0);
    }
    public void ShowPrograess()
    {
        AudioUiCtrl.CraftPlay();
        transform.GetChild(0).DOScaleX(1, 1.3f).SetEase(Ease.OutCubic).OnComplete(Finish);
        CraftBtn.localPosition = new Vector3(0, 9999, 0);
        transform.localPosition = new Vector3(-15, -300, 0);
    }
    public void Finish()
    {
        AudioUiCtrl.Stop();
        AudioUiCtrl.ResourceSuccessPlay();
        transform.localPosition = new Vector3(-15, 9999, 0);
        transform.GetChild(0).DOScaleX(0, 0.1f);
        Interaction.WorkbenchV.GetComponent<WorkbenchVidget>().Refresh();
        Interaction.AnvilV.GetComponent<WorkbenchVidget>().Refresh();
    }
}
