using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Toggles a full-screen Image between opaque and transparent over 0.3 seconds; Hided holds which
/// way the next call goes.
/// </summary>
public class FaderController : MonoBehaviour
{

    bool Hided;
    // Start is called before the first frame update
    void Start()
    {
        // Hided starts false, so this first call fades the image out.
        Switch();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Switch()
    {
        if (Hided)
        {
            Hided = false;
            // DOKill stops any running fade so a quick second toggle does not fight the first one.
            GetComponent<Image>().DOKill();
            GetComponent<Image>().DOFade(1, 0.3f);
            GetComponent<Image>().raycastTarget = true;

        }
        else
        {
            Hided = true;
            GetComponent<Image>().DOKill();
            GetComponent<Image>().DOFade(0, 0.3f);
            GetComponent<Image>().raycastTarget = false;
        }
    }
}
