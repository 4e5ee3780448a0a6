/*
 * Panel for moving a placed building. Open records which building it is and shows its preview
 * through Swapper, PlaceBuilding commits the preview's pose into BuildData and saves it, and Close
 * restores interaction and hides everything.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MoveBuildingControl : MonoBehaviour
{
    public Transform PreviewBuilding;
    public int Index;
    public BuildingsData BuildData;
    public PlaceItemSwapper Swapper;

    public AudioUiController AudioUiCtrl;
    void Start()
    {
        
    }


    public void PlaceBuilding()
    {
        // If the sensor on the current preview object refuses, nothing changes and the panel stays
        // open.
        if (PreviewBuilding.GetComponent<PlaceItemSwapper>().Objects[PreviewBuilding.GetComponent<PlaceItemSwapper>().Current].GetComponent<BuildSensor>().CheckBuild() == true)
        {                                                  //проверка сенсора, что в том месте можно строить
            BuildData.BuildingsTransforms[Index].position = PreviewBuilding.position;
            BuildData.BuildingsTransforms[Index].rotation = PreviewBuilding.rotation;

            BuildData.BuildingsPositions[Index] = BuildData.BuildingsTransforms[Index].position;
            // Only the yaw angle is stored, alongside the full position.
            BuildData.BuildingsRotations[Index] = BuildData.BuildingsTransforms[Index].eulerAngles.y; //сохранение позиции

            BuildData.Save();
            Close();           //закрыть панель
            AudioUiCtrl.BuildPlay();
        }
    }

    public void Open(int Ind)
    {
        Index = Ind;
        GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
        Swapper.ShowObject(Ind);
    }

    public void Close()
    {
        // Re-enables interaction on BuildData's object whether the panel closes on cancel or after
        // a placement.
        BuildData.GetComponent<InteractionControl>().AllowInteraction = true;
        GetComponent<RectTransform>().localPosition = new Vector3(0, 9999, 0);
        Swapper.HideAll();
    }
}
