using UnityEngine;

/// <summary>
/// Adds a fixed Euler step about every 0.0167 s, roughly 60 times a second, whatever the frame
/// rate.
/// </summary>
public class rotation : MonoBehaviour
{

    public float xRotation;
    public float yRotation;
    public float zRotation;

    void OnEnable()
    {
        // clickOn cancels this one before it starts its own, so the speed never doubles.
        InvokeRepeating("rotate", 0.0f, 0.0167f);
    }

    void OnDisable()
    {
        CancelInvoke();
    }

    public void clickOn()
    {
        CancelInvoke("rotate");
        InvokeRepeating("rotate", 0.0f, 0.0167f);
    }

    public void clickOff()
    {
        // CancelInvoke stops every repeating call on this component.
        CancelInvoke();
    }

    void rotate()
    {
        transform.localEulerAngles += new Vector3(xRotation, yRotation, zRotation);
    }
}
