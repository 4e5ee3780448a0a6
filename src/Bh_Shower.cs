/*
 * Places this object in one of two local poses: Show uses StartPos at scale 0.0074 and ShowInfo
 * uses InfoPos at the larger 0.011, both with StartRot; Hide only moves it out to x 9999.
 */
using UnityEngine;

public class Bh_Shower : MonoBehaviour
{
    public Vector3 StartPos;
    public Vector3 InfoPos;
    public Vector3 StartRot;
    bool Rotating = false;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }


    public void Show()
    {
        transform.localPosition = StartPos;
        transform.localEulerAngles = StartRot;
        transform.localScale = new Vector3(0.0074f, 0.0074f, 0.0074f);
    }

    public void ShowInfo()
    {
        transform.localPosition = InfoPos;
        transform.localEulerAngles = StartRot;
        transform.localScale = new Vector3(0.011f, 0.011f, 0.011f);
    }

    public void Hide()
    {
        transform.localPosition = new Vector3(9999, 0, 0);
    }

}
