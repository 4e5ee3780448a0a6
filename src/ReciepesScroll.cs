// SKELETON: declarations only, to be written.
using UnityEngine;

public class ReciepesScroll : MonoBehaviour
{
    public void OpenScroll() {}
}
