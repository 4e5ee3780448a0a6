/*
 * Press-and-release button: pressing shrinks it to 0.8 scale, and releasing restores full scale
 * and calls FormDetails on the assigned WorkbenchDetails.
 */
using UnityEngine;

public class CraftToolClickController : MonoBehaviour
{
    public WorkbenchDetails Workbench;
    public int Index;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void DownState()
    {
        transform.localScale = new Vector3(0.8f,0.8f,1);
    }
    public void UpState()
    {
        transform.localScale = new Vector3(1, 1, 1);
        Workbench.FormDetails();
    }
}
