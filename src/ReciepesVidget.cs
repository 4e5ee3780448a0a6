using UnityEngine;

/// <summary>
/// The list of offerings beside the altar; SummonVidget only holds it.
/// </summary>
public class ReciepesVidget : MonoBehaviour
{
}
