using UnityEngine;

public class SimpleRotationScript : MonoBehaviour
{
    public float Rot;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rotates Rot degrees every frame, so the speed depends on the frame rate.
        transform.Rotate(0f, 0f, Rot, Space.Self);
    }
}
