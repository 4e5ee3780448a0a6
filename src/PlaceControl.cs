using UnityEngine;

/// <summary>
/// The placement widget for a new building. OpenBuildVidget shows the building's preview; the
/// confirm button (PlaceBuilding) pays for the building and puts it where the preview stands, the
/// cancel button (Close) leaves without building.
/// </summary>
public class PlaceControl : MonoBehaviour
{
    public PlaceItemSwapper Swapper;
    public BuildControl Build;
    public BuildingsData BuildData;
    public InteractionControl Interactions;
    public AudioUiController AudioUiCtrl;
    /// <summary>
    /// Name of the building being placed, as BuildControl's recipe table knows it.
    /// </summary>
    public string SlotName;
    /// <summary>
    /// Slot of the building in BuildingsData and of its preview in the swapper.
    /// </summary>
    public int Index;

    public void OpenBuildVidget(string name, int index)
    {
        SlotName = name;
        Index = index;
        Swapper.ShowObject(index);
    }

    public void PlaceBuilding()
    {
        // A spot near a wall or out of range keeps the widget open and builds nothing.
        if (Swapper.Objects[Swapper.Current].GetComponent<BuildSensor>().CheckBuild() == true)
        {
            // Pays the cost and marks the building built.
            Build.OkayBuild(SlotName);
            BuildData.BuildingsTransforms[Index].position = Swapper.transform.position;
            BuildData.BuildingsTransforms[Index].rotation = Swapper.transform.rotation;

            BuildData.BuildingsPositions[Index] = BuildData.BuildingsTransforms[Index].position;
            BuildData.BuildingsRotations[Index] = BuildData.BuildingsTransforms[Index].eulerAngles.y;

            BuildData.Save();
            Close();
            AudioUiCtrl.BuildPlay();
        }
    }

    /// <summary>
    /// Hides the preview; CloseAll moves this widget off screen and allows interaction again.
    /// </summary>
    public void Close()
    {
        Swapper.HideAll();
        Interactions.CloseAll();
    }
}
