// SKELETON: declarations only, to be written.
using UnityEngine;

public class OpeningCrate : MonoBehaviour
{
}
