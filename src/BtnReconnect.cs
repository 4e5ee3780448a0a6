using UnityEngine;

public class BtnReconnect : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void DownState()
    {
        // Pressed scale is 1.9 against a resting scale of 2, giving only a press effect.
        GetComponent<RectTransform>().localScale = new Vector3(1.9f, 1.9f, 1.9f);
    }

    public void UpState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(2f, 2f, 2f);
    }
}
