using UnityEngine;

/// <summary>
/// Movement settings of a skeleton.
/// </summary>
public class MoveHelper : MonoBehaviour
{
    /// <summary>
    /// How fast ReturnState turns the skeleton toward its next path corner: the turn's blend factor
    /// per second.
    /// </summary>
    public float ExtraRotationBoost = 5f;
}
