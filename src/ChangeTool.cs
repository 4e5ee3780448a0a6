/*
 * Shrinks the attached UI element to 90% of its starting size on press, then on release restores
 * it and slides ToolsWrapper to local y -115 over 0.4 seconds.
 */
using UnityEngine;
using DG.Tweening;

public class ChangeTool : MonoBehaviour
{
    Vector2 OriginalSize;
    public RectTransform ToolsWrapper;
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
        ToolsWrapper.DOLocalMoveY(-115, 0.4f);
    }



}
