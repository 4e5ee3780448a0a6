/*
 * Unity component whose Start and Update callbacks are empty, so it adds no behavior.
 */
using UnityEngine;

public class HardnessSwitcher : MonoBehaviour
{
    private void Start()
    {
        
    }

    private void Update()
    {
        
    }
}
