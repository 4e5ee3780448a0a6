/*
 * Checks this object's StatController every frame and reports one kill to the scene's
 * ClearedVidget the first time Hp drops to zero or below.
 */
using UnityEngine;

public class CheckIfDead : MonoBehaviour
{
    public StatController SkeletonStats;
    bool OkayDead;
    public ClearedVidget ClearedV;
    void Start()
    {
        SkeletonStats = GetComponent<StatController>();
        ClearedV = GameObject.Find("ClearedVidget").GetComponent<ClearedVidget>();
    }

    void Update()
    {
        if (SkeletonStats.Hp <= 0 && !OkayDead)
        {
            ClearedV.KilledSkeleton();
            OkayDead = true;
        }
    }
}
