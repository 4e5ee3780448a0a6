/*
 * Build button that reacts to press and release only while ReadyToBuild is true; BuildDetails sets
 * that flag through MakeReady and MakeNotReady. Releasing a ready button restores its scale,
 * closes every open panel through InteractionControl, then opens the build widget for SlotName and
 * Index.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class BuildBtn : MonoBehaviour
{
    public bool ReadyToBuild;
    public RectTransform BuildUI;
    public InteractionControl Interactions;
    public TextMeshProUGUI TextReady;
    public string SlotName;
    public int Index;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void MakeReady()
    {
        ReadyToBuild = true;
    }
    public void MakeNotReady()
    {
        ReadyToBuild = false;
    }

    public void DownState()
    {
        if(ReadyToBuild == true)
        {
            transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        }
    }

    public void UpState()
    {
        if(ReadyToBuild == true)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
            Interactions.CloseAll();
            Interactions.OpenBuildVidget(SlotName, Index);
        }
    }
}
