// SKELETON: declarations only, to be written.
using UnityEngine;

public class MapGoBtn : MonoBehaviour
{
    public int EnterLvl;
    public int Index;
}
