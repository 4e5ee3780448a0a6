/*
 * Rotates Bh around its y axis by horizontal mouse drag, starting when DownState records the press
 * and stopping once the left button is no longer held.
 */
using UnityEngine;
using DG.Tweening;

public class HeroRotatorUi : MonoBehaviour
{
    public bool RotatingIsOn;
    public Vector3 StartMousePos;

    public float StartBhRot;

    public Transform Bh;

    private float DeltaRot;

	void Start ()
    {
	
	}
	
	void Update ()
    {
        if (RotatingIsOn)
        {
            DeltaRot = Input.mousePosition.x - StartMousePos.x;
            
            // Three pixels of rightward drag turn one degree back, so 90 pixels subtract 30
            // degrees from StartBhRot.
            Bh.localEulerAngles = new Vector3(Bh.localEulerAngles.x, StartBhRot - DeltaRot / 3, Bh.localEulerAngles.z);
        }

        if(!Input.GetMouseButton(0))
        {
            RotatingIsOn = false;
        }
    }

    public void DownState()
    {
        StartMousePos = Input.mousePosition;
        RotatingIsOn = true;
        StartBhRot = Bh.localEulerAngles.y;
    }
}
