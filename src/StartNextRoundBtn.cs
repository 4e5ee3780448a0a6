/*
 * Closes the results popup. Release restores the button's scale from its press-down size, moves
 * the popup offscreen and shows the game controls again, but does not start a round itself.
 */
using UnityEngine;

public class StartNextRoundBtn : MonoBehaviour
{
    float StartScale;
    public RectTransform ResultsPop;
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
        ResultsPop.anchoredPosition = new Vector2(0, 9999);
        GUI.ShowAll();
    }
}
