/*
 * Shrinks a refresh button on press and restores it on release. A release with at least 2 gold
 * spends that gold, rebuilds the pack and redraws the main panel.
 */
using UnityEngine;

public class RefreshBtn : MonoBehaviour
{
    float StartScale;
    public ChessGameplay Gameplay;
    public MainPopVidget MainPop;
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
        if (Gameplay.Gold >= 2)
        {
            Gameplay.Gold -= 2;
            Gameplay.FormPack();
            MainPop.FormVidget();
        }
    }
}
