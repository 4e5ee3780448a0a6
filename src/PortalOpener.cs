using UnityEngine;

/// <summary>
/// Behind the island's exit button (BtnOpenPortal): opens the portal list, whose buttons travel
/// to the islands.
/// </summary>
public class PortalOpener : MonoBehaviour
{
    public InteractionControl Interaction;

    public void PortalActivate()
    {
        Interaction.OpenPortal();
    }
}
