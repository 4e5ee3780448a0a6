/*
 * Starts the game from the welcome popup. Release restores the button's scale, moves the popup
 * 9999 units up offscreen, shows the game controls and begins a new round on ChessRounds.
 */
using UnityEngine;

public class StartGameBtn : MonoBehaviour
{
    float StartScale;
    public RectTransform WelcomePop;
    public ChessGUI GUI;
    // Start is called before the first frame update
    void Start()
    {
        StartScale = transform.localScale.x;
    }

    public void DownState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(StartScale * 0.85f, StartScale * 0.85f, 1);
    }
    
    public void UpState() 
    {
        GetComponent<RectTransform>().localScale = new Vector3(StartScale * 1f, StartScale * 1f, 1);
        WelcomePop.anchoredPosition = new Vector2(0, 9999);
        GUI.ShowAll();
        GUI.GetComponent<ChessRounds>().NewRound();
    }
}
