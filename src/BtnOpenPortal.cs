/*
 * UI button that shrinks to 0.9 while pressed; on release it calls Opener.PortalActivate and then
 * restores its scale to 1.
 */
using UnityEngine;

public class BtnOpenPortal : MonoBehaviour
{
    [SerializeField] public PortalOpener Opener;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void DownState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 0.9f);
    }

    public void UpState()
    {
       Opener.PortalActivate();
       GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
    }


}
