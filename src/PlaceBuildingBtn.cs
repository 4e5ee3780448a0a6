using DG.Tweening;
using UnityEngine;

/// <summary>
/// A bottom-bar button that slides down out of view and back up to where the layout put it.
/// </summary>
public class PlaceBuildingBtn : MonoBehaviour
{
    private float ShownY;

    void Awake()
    {
        // Taken before any Start, since ChessGUI.Start hides the buttons at once.
        ShownY = GetComponent<RectTransform>().anchoredPosition.y;
    }

    public void Show()
    {
        GetComponent<RectTransform>().DOKill();
        GetComponent<RectTransform>().DOAnchorPosY(ShownY, 0.3f);
    }

    public void Hide()
    {
        GetComponent<RectTransform>().DOKill();
        GetComponent<RectTransform>().DOAnchorPosY(ShownY - 300f, 0.3f);
    }
}
