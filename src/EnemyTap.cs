using UnityEngine;

/// <summary>
/// A tap on the enemy opens its info popup with its weapon and abilities, while taps are allowed.
/// </summary>
public class EnemyTap : MonoBehaviour
{
    public InteractionControl Interaction;

    void OnMouseDown()
    {
        if (Interaction.AllowInteraction)
        {
            Interaction.OpenEnemyInfo(GetComponent<WeaponManager>(), GetComponent<AbilitiesController>());
        }
    }
}
