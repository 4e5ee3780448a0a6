/*
 * Press-and-release tool button. Pressing shrinks it to 90% size. Releasing restores it, stops any
 * running tween on its parent, slides the parent to local y 0 in 0.4 seconds and passes Index to
 * ResControl.Refresh.
 */
using UnityEngine;
using DG.Tweening;

public class ChooseTool : MonoBehaviour
{
    public ResourcePlaceController ResControl;
    public int Index;
    Vector2 OriginalSize;
    void Start()
    {
        OriginalSize = GetComponent<RectTransform>().sizeDelta;
    }

    public void SetDownState()
    {
        GetComponent<RectTransform>().sizeDelta = new Vector2(OriginalSize.x * 0.9f, OriginalSize.y * 0.9f);    
    }
    public void SetUpState()
    {
        GetComponent<RectTransform>().sizeDelta = new Vector2(OriginalSize.x, OriginalSize.y);
        transform.parent.GetComponent<RectTransform>().DOKill();
        transform.parent.GetComponent<RectTransform>().DOLocalMoveY(0, 0.4f);
        ResControl.Refresh(Index);
    }

}
