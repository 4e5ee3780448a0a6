using UnityEngine;

/// <summary>
/// The crate a loot object opens with; InteractionClick only holds it.
/// </summary>
public class OpeningCrate : MonoBehaviour
{
}
