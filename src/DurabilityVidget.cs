/*
 * Drives a durability bar shader: Refresh stores dur/durMax as a fraction, and Update pushes it to
 * the material's _CurrentHp every frame.
 */
using UnityEngine;

public class DurabilityVidget : MonoBehaviour
{
    public Material DurMat;

    float Durability;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        DurMat.SetFloat("_CurrentHp", Durability);
    }
    public void Refresh(float dur, float durMax)
    {
        // A dur of exactly 666 sets the fraction to 0 and _node_2089 to -1 instead of 0.7.
        if (dur != 666f)
        {
            Durability = dur / durMax;
            DurMat.SetFloat("_node_2089", 0.7f);
        }
        else
        {
            Durability = 0f;
            DurMat.SetFloat("_node_2089", -1f);
        }
    }
}
