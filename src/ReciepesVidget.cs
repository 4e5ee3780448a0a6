// SKELETON: declarations only, to be written.
using UnityEngine;

public class ReciepesVidget : MonoBehaviour
{
}
