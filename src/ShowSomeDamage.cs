/*
 * Floating damage number. It is parked off screen and destroyed 4 s after Start. Activate or
 * ActivateCrit later sets its text, color and position, floats it up with a sideways drift, lets
 * GoBack drop it slightly, and fades it out.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;

public class ShowSomeDamage : MonoBehaviour
{
    private Color _Col;
    private string _Dam;
    private Vector3 _Pos;
    // Start is called before the first frame update
    void Start()
    {
        transform.position = new Vector3(9999f, 0f, 0f);
        Destroy(gameObject, 4f);
    }

    public void Activate(string Damage, Color color, Vector3 StartPosition)
    {
        // The scale tween targets the current x scale, so nothing visible changes and it only acts
        // as a timer: FinalizeHit runs after a random 0.5 to 0.9 s.
        GetComponent<RectTransform>().DOScaleX(transform.localScale.x ,UnityEngine.Random.Range(0.5f, 0.9f)).OnComplete(FinalizeHit);
        _Col = color;
        _Dam = Damage;
        _Pos = StartPosition;
    }

    public void ActivateCrit(string Damage, Color color, Vector3 StartPosition)
    {
        // The same timer approach with 0.01 s, so crits appear almost at once.
        GetComponent<RectTransform>().DOScaleX(transform.localScale.x, 0.01f).OnComplete(FinalizeHitCrit);
        _Col = color;
        _Dam = Damage;
        _Pos = StartPosition;
    }

    public void FinalizeHit()
    {

        GetComponent<TextMeshPro>().text = _Dam.ToString();

        
        GetComponent<TextMeshPro>().color = _Col;

        // Position is set only here, which overrides the off-screen parking from Start.
        GetComponent<RectTransform>().position = _Pos;

        GetComponent<RectTransform>().DOMoveY(transform.position.y + UnityEngine.Random.Range(0.1f, 0.4f), 1.5f).SetEase(Ease.OutSine)
            .OnComplete(GoBack);

        GetComponent<RectTransform>().DOMoveX(transform.position.x + UnityEngine.Random.Range(-0.15f, 0.15f), 1.5f).SetEase(Ease.InOutSine);

        GetComponent<RectTransform>().DOScale(new Vector3(0.009f, 0.009f, 0.009f), 1f);


        GetComponent<TextMeshPro>().DOColor(new Color(_Col.r, _Col.g, _Col.b, 0f), 2f).SetDelay(0.3f);
    }

    public void FinalizeHitCrit()
    {

        GetComponent<TextMeshPro>().text = _Dam.ToString();


        GetComponent<TextMeshPro>().color = _Col;

        GetComponent<RectTransform>().position = _Pos;

        // Crits rise higher, 0.4 to 0.8 instead of 0.1 to 0.4, in 1 s instead of 1.5 s, and fade
        // in 1 s instead of 2 s.
        GetComponent<RectTransform>().DOMoveY(transform.position.y + UnityEngine.Random.Range(0.4f, 0.8f), 1.0f).SetEase(Ease.OutSine).
            OnComplete(GoBack);

        GetComponent<RectTransform>().DOMoveX(transform.position.x + UnityEngine.Random.Range(-0.15f, 0.15f), 1.0f).SetEase(Ease.InOutSine);

        GetComponent<RectTransform>().DOScale(new Vector3(0.009f, 0.009f, 0.009f), 1f);


        GetComponent<TextMeshPro>().DOColor(new Color(_Col.r, _Col.g, _Col.b, 0f), 1f).SetDelay(0.3f);
    }

    public void GoBack()
    {
        GetComponent<RectTransform>().DOMoveY(transform.position.y + UnityEngine.Random.Range(-0.1f, -0.3f), 1f)
            .SetEase(Ease.InSine);
    }
}
