using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Toggles the FPS panel by sliding it on or off screen and changing the button sprite.
/// </summary>
public class FpsTurner : MonoBehaviour
{
    public RectTransform FpsContainer;
    bool TipsIsOn=true;
    bool IsOn = true;
    public Sprite SprOn, SprOff;
    public Image[] TipsArray = new Image[10];

    public AudioUiController AudioUiCtrl;
    // Start is called before the first frame update
    void Start()
    {
        // The panel starts as the stored FpsIsOn left it, visible when nothing is stored yet.
        IsOn = PlayerPrefs.GetInt("FpsIsOn", 1) == 1;
        if (IsOn) TurnOn(); else TurnOff();
    }
    public void DownState()
    {
        AudioUiCtrl.BtnPlay();
        if (IsOn)
        {
            IsOn = false;
            PlayerPrefs.SetInt("FpsIsOn", 0);
            TurnOff();
        }
        else
        {
            IsOn = true;
            PlayerPrefs.SetInt("FpsIsOn", 1);
            TurnOn();
        }
    }
    public void TurnOn()
    {
        // Y of -20 puts the panel in view and 100 moves it out, both over 0.4 seconds.
        FpsContainer.DOLocalMoveY(-20, 0.4f);
        GetComponent<Image>().sprite = SprOn;

    }
    public void TurnOff()
    {
        FpsContainer.DOLocalMoveY(100, 0.4f);
        GetComponent<Image>().sprite = SprOff;
    }
}
