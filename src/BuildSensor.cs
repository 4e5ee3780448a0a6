/*
 * Tracks overlapping trigger colliders tagged "Walls" to decide whether a building can be placed
 * here. Up to 20 of them are held in ListOfObjectsClose. CheckBuild allows placement only when
 * none overlap and the sensor is within 4 units of the world origin on the XZ plane.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildSensor : MonoBehaviour
{
    public GameObject[] ListOfObjectsClose=new GameObject[20];
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Walls")
        {
            for(int i =0;i< ListOfObjectsClose.Length;i++)
            {
                // Each new collider goes into the first empty entry; a 21st overlapping object is
                // not recorded.
                if(ListOfObjectsClose[i]==null)
                {
                    ListOfObjectsClose[i] = other.gameObject;
                    return;
                }
            }
            
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Walls")
        {
            for (int i = 0; i < ListOfObjectsClose.Length; i++)
            {
                if (ListOfObjectsClose[i] == other.gameObject)
                {
                    ListOfObjectsClose[i] = null;
                }
            }

        }
    }

    public bool CheckBuild()
    {
        bool result = true;
        for(int i =0;i<ListOfObjectsClose.Length;i++)
        {
            if(ListOfObjectsClose[i]!=null)
            {
                result = false;
                break;
            }
        }

        // Height is ignored: at (3, 10, 3) the distance is about 4.24, so placement is refused.
        if (new Vector2(transform.position.x, transform.position.z).magnitude>4f) result = false;

        return result;

    }

}
