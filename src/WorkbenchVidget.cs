using UnityEngine;

/// <summary>
/// The recipe list of a crafting station (workbench or anvil).
/// </summary>
public class WorkbenchVidget : MonoBehaviour
{
    public ReciepesScroll Dragger;
    public WorkbenchDetails[] ReciepiesItems;

    /// <summary>
    /// Called when the panel opens: the scroll opens first, then every card is filled.
    /// </summary>
    public void FormVidget()
    {
        Dragger.OpenScroll();
        Refresh();
    }

    /// <summary>
    /// Redraws every card from the inventory, e.g. after a craft; the scroll stays where it is.
    /// </summary>
    public void Refresh()
    {
        for (int i = 0; i < ReciepiesItems.Length; i++)
        {
            ReciepiesItems[i].FormDetails();
        }
    }
}
