/*
 * Narrows the camera field of view to 44 over 0.5 s when InCombat turns on. When it turns off, the
 * view eases back to its starting value over 3 s after a 1 s delay. IsShowing makes each change
 * start only one tween, and the old tween is killed first. Update copies CamFOW to the main camera
 * and its first child camera every frame.
 */
using UnityEngine;
using DG.Tweening;

public class SkillsShower : MonoBehaviour
{
    public bool InCombat;
    public bool IsShowing;
    public float CamFOW;
    public float CamFOWoriginal;
    private float OriginalSize;

    private Tween SomeTween;
    private Camera MainCam;
    // Start is called before the first frame update
    void Start()
    {
        MainCam = Camera.main;
        OriginalSize = 1f;
        CamFOWoriginal = Camera.main.fieldOfView;
        CamFOW = CamFOWoriginal;
    }

    // Update is called once per frame
    void Update()
    {
        if (InCombat && !IsShowing)
        {
            Show();
        }


        if (!InCombat && IsShowing)
        {
            Hide();
        }

        MainCam.fieldOfView = CamFOW;
        Camera.main.transform.GetChild(0).GetComponent<Camera>().fieldOfView = CamFOW;
    }

    public void Show()
    {
        IsShowing = true;
        SomeTween.Kill();

        SomeTween = DOTween.To(() => CamFOW, x => CamFOW = x, 44f, 0.5f);
    }

    public void Hide()
    {
        IsShowing = false;
        SomeTween.Kill();

        SomeTween = DOTween.To(() => CamFOW, x => CamFOW = x, CamFOWoriginal, 3f).SetDelay(1f).SetEase(Ease.InOutSine);
    }
}
