// SKELETON: declarations only, to be written.
using UnityEngine;

public class OpenPopUp : MonoBehaviour
{
    public void Close() {}
}
