/*
 * At scene start, unless the far-locations flag is saved as exactly "True", moves the Darkwood and
 * Ruins transforms to x = 9999.
 */
using UnityEngine;

public class TutorialLocationsHidden : MonoBehaviour
{
    public Transform Darkwood;
    public Transform Ruins;

    private void Start()
    {
        if(PlayerPrefs.GetString("UnlockedFarLocations") != "True")
        {
        	// The whole position is replaced, so y and z become zero as well.
        	Darkwood.transform.position = new Vector3(9999f, 0f, 0f);
        	Ruins.transform.position = new Vector3(9999f, 0f, 0f);
        }
    }

    private void Update()
    {
        
    }
}
