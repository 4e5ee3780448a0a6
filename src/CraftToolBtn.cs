/*
 * Press-and-release craft button for the item named by Result. On release it restores its scale,
 * and if CheckIfThereIsEnoughRes passes, CraftItem changes the inventory at once; only after that
 * does the progress bar animate.
 */
using UnityEngine;
using TMPro;

public class CraftToolBtn : MonoBehaviour
{
    public CraftControl Craft;
    public string Result;
    public CraftPrograessControl CraftPrograesss;
    public InteractionControl Interactions;
    public TextMeshProUGUI TextReady;
    void Start()
    {
        
    }
    public void DownState()
    {
        transform.localScale = new Vector3(0.8f,0.8f,1);
    }
    public void UpState()
    {
        transform.localScale = new Vector3(1, 1, 1);
        if(Craft.CheckIfThereIsEnoughRes(Result))
                {
                    Craft.CraftItem(Result);
                    CraftPrograesss.ShowPrograess();
                }
    }
}
