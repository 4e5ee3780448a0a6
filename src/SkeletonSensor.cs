using UnityEngine;

public class SkeletonSensor : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Expects the parent to have a StatePatternEnemy with a currentState set. Only objects
            // tagged Player start the chase.
            transform.parent.GetComponent<StatePatternEnemy>().currentState.ToChaseState();

        }
    }
}
