/*
 * Works as a pressable button: it shrinks to 85% of its starting scale while held, and on release
 * it restores that scale and turns 5 gold into 4 experience.
 */
using UnityEngine;

using UnityEngine.UI;

using TMPro;

public class AddExp : MonoBehaviour
{
    private float StartScale;

    public ChessGameplay Gameplay;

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

        // A release with fewer than 5 gold only resets the scale.
        if (Gameplay.Gold >= 5)
        {
            Gameplay.Gold -= 5;
            Gameplay.AddExp(4);
        }
    }
}
