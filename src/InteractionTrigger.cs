/*
 * When a trigger collider tagged Player enters or leaves this object's trigger, activates or
 * disables the InteractionClick on the object's first child.
 */
using UnityEngine;

public class InteractionTrigger : MonoBehaviour
{

	void Start ()
    {
		
	}
	
	void Update () {
		
	}

    void OnTriggerEnter(Collider _Collider)
    {
        if(_Collider.tag=="Player"&&_Collider.isTrigger){  
        transform.GetChild(0).GetComponent<InteractionClick>().Activate();
    }
    }

    void OnTriggerExit(Collider _Collider)
    {
        if(_Collider.tag=="Player"&&_Collider.isTrigger){  
        transform.GetChild(0).GetComponent<InteractionClick>().Disable();
    }
    }
}
