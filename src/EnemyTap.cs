// SKELETON: declarations only, to be written.
using UnityEngine;

public class EnemyTap : MonoBehaviour
{
    public InteractionControl Interaction;
}
