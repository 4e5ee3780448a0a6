/*
 * Plays the round and fight banners as DOTween chains. BeginningOfRound and BeginningOfFight scale
 * the text from 2 to 1 and fade it in over 0.2 seconds, then fade it out while shrinking it to
 * 0.8. The round chain ends by showing the ChessGUI controls, and the fight chain ends by starting
 * the fight phase. SwitchSize resets the scale to 2 after each fade-out, so the next banner starts
 * large.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

public class ShowBegins : MonoBehaviour
{
    public TextMeshProUGUI ThisText;
    public ChessRounds Rounds;
    // Start is called before the first frame update
    void Start()
    {
        ThisText.color = new Color(1, 1, 1, 1);
        SwitchSize();
    }

    public void BeginningOfRound()
    {
        GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        ThisText.text = "Round " + Rounds.CurrentRound;
        transform.DOScale(new Vector3(1, 1, 1), 0.2f);
        ThisText.DOColor(new Color(1, 1, 1, 1), 0.2f).OnComplete(FadeBack);
    }

    public void FadeBack()
    {
        ThisText.DOColor(new Color(1, 1, 1, 0), 1f).OnComplete(SwitchSize);
        transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.75f).SetEase(Ease.InQuad);
        // Moving to its own current y leaves the banner in place and only delays ShowControls by
        // 0.75 seconds.
        transform.DOMoveY(transform.position.y, 0.75f, false).OnComplete(ShowControls);
    }

    public void FadeBackAndFail()
    {
        ThisText.DOColor(new Color(1, 1, 1, 0), 1f).OnComplete(SwitchSize);
        transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.8f).SetEase(Ease.InQuad);
        transform.DOMoveY(transform.position.y, 0.8f, false).OnComplete(Fail);
    }

    public void ShowControls()
    {
        Rounds.GetComponent<ChessGUI>().ShowAll();   
    }

    public void Fail()
    {
        Rounds.FightPhazeStart();
    }

    public void SwitchSize()
    {
        transform.localScale = new Vector3(2, 2, 2);
    }

    public void BeginningOfFight()
    {
        ThisText.text = "Fight!";
        transform.DOScale(new Vector3(1, 1, 1), 0.2f);
        ThisText.DOColor(new Color(1, 1, 1, 1), 0.2f).OnComplete(FadeBackAndFail);
    }
}
