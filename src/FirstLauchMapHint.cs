using DG.Tweening;
using UnityEngine;

/// <summary>
/// Pops the hint icons to scale 6 one after another, 0.1 seconds apart, after a 2 second wait.
/// </summary>
public class FirstLauchMapHint : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            print(i);
            transform.GetChild(i).DOScale(new Vector3(6,6,6),0.5f).SetDelay(2+0.1f*i);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
