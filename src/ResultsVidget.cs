/*
 * Fills and shows the round results panel: win or loss, a fixed streak bonus, interest and hp
 * lost. Hide parks the panel offscreen.
 */
using UnityEngine;
using TMPro;


public class ResultsVidget : MonoBehaviour
{
    public TextMeshProUGUI T_WinLoose;
    public TextMeshProUGUI T_Interest;
    public TextMeshProUGUI T_Streak;
    public TextMeshProUGUI T_HpLoss;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Show(bool _Win, int _Interest, int _HpLoss)
    {
        if (_Win)
        {
            T_WinLoose.text = "Victory!";
            T_Streak.text = "+ 1$";
        }
        else
        {
            T_WinLoose.text = "Loose!";
            T_Streak.text = "+ 0$";
        }

        T_HpLoss.text = "- " + _HpLoss;
        T_Interest.text = "+ " + _Interest + "$";
        // The panel is shown and hidden by moving its anchor, to the centre or 9999 units up, not
        // by toggling the object.
        GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
    }

    public void Hide()
    {
        GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 9999);
    }
}
