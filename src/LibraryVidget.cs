/*
 * Placeholder with an empty FormVidget; neither method does anything.
 */
using UnityEngine;

public class LibraryVidget : MonoBehaviour
{
    void Start()
    {
        
    }

    public void FormVidget()
    {
        
    }
}
