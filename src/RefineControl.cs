// SKELETON: declarations only, to be written.
using UnityEngine;

public class RefineControl : MonoBehaviour
{
    public void CalculateResLastConnection(int elapsedMs) {}
    public float CampfireFuelTimer;
    public bool CampfireIsWorking;
    public void CheckFuel() {}
    public void CheckSlots() {}
    public bool[] CookingSlots = new bool[3];
    public void EraseProgress(int slot) {}
    public float FurnanceFuelOriginal;
    public float FurnanceFuelTimer;
    public bool FurnanceIsWorking;
    public bool[] FurnanceSlots = new bool[3];
}
