using UnityEngine;

public class SewVidget : MonoBehaviour
{
    public WorkbenchDetails[] ReciepiesItems = new WorkbenchDetails[3];

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Every entry in ReciepiesItems must be assigned, or FormDetails throws a null reference
    /// error.
    /// </summary>
    public void FormVidget()
    {
        for (int i = 0; i < ReciepiesItems.Length; i ++)
        {
            ReciepiesItems[i].FormDetails();
        }
    }
}
