/*
 * Gives a UI button press feedback: pressing shrinks it to 1.35 and releasing restores 1.4.
 * Releasing a button whose Type is "Coin" also asks MessageV to show the "Lucky" message.
 */
using UnityEngine;

public class BtnMessage : MonoBehaviour
{
    public string Type;
    public MessageVidget MessageV;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void DownState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(1.35f, 1.35f, 1.35f);
    }

    public void UpState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(1.4f, 1.4f, 1.4f);
        if(Type == "Coin")
        {
            MessageV.FormVidget("Lucky");
        }
    }



}
