/*
 * Pans a map camera by dragging. DownState records the start positions and turns dragging on;
 * Update then moves the camera each frame until the left button is up.
 */
using UnityEngine;
using UnityEngine.UI;

public class DraggMap : MonoBehaviour
{
    public bool DragIsOn;
    public Vector2 StartMousePos;
    public Vector3 StartMapPos;
    private Vector3 DeltaPos;
    public Transform CameraMap;
    public float MaxRange;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (DragIsOn == true)
        {
            DeltaPos = new Vector3 (Input.mousePosition.x - StartMousePos.x, Input.mousePosition.y - StartMousePos.y);
            // Screen Y drives X (inverted) and screen X drives Z, at one unit per 6 px; for
            // example, 60 px right gives Z +10. The result is clamped to MaxRange from the local
            // origin in X/Z.
            Vector2 BlockMapPos = new Vector2(StartMapPos.x - DeltaPos.y/6, StartMapPos.z + DeltaPos.x / 6);
            CameraMap.localPosition = new Vector3 (Vector2.ClampMagnitude(BlockMapPos, MaxRange).x, CameraMap.localPosition.y, Vector2.ClampMagnitude(BlockMapPos, MaxRange).y);
        }
        if (Input.GetMouseButton(0) == false)
        {
            DragIsOn = false;
        }
    }

    public void DownState()
    {
        StartMousePos = Input.mousePosition;
        DragIsOn = true;
        StartMapPos = CameraMap.localPosition;
    }
}
