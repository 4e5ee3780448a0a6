/*
 * Slides a portal info panel on and off screen for map locations 1 to 5. Start calls Hide, which
 * parks the panel and its buttons at 9999 offsets, eases the camera rig back to its overview spot
 * and widens the top and bottom bars. Show then lays the panel out for one location, moves the
 * camera to that location's entry in StartPoses and hands the index and entry level to GoBtn. The
 * IsShown flag pairs the two, so Show only takes effect after a Hide. Update rewrites the energy
 * total from EnergyControl every frame.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using TMPro;


public class MapPortalWrapper : MonoBehaviour
{
    public Transform[] ExtraTitles;
    public MapGoBtn GoBtn;
    public TextMeshProUGUI TotalEnergy;
    public TextMeshProUGUI EnergyNeed;
    public EnergyControl Energy;
    public int CurrentIndex;
    public RectTransform TopBar;
    public RectTransform BotBar;
    public RectTransform EnergyObject;
    public RectTransform BtnObject;
    public RectTransform BtnObjectHome;

    public RectTransform NeedLevel;
    public RectTransform NeedLevel2;
    public RectTransform UnlockBtn;
    public RectTransform UnlockTimer;

    /// <summary>
    /// Set by Show and cleared by Hide; while it is true, further Show calls do nothing until Hide
    /// runs again.
    /// </summary>
    private bool IsShown;

    public LocationsUnlocker Unlocker;

    /// <summary>
    /// Camera local positions per location, read as StartPoses[Index - 1], so the array needs as
    /// many entries as the highest index passed to Show.
    /// </summary>
    public Vector3[] StartPoses;

    void Start()
    {
        Hide();
    }

    public void Hide()
    {
        GetComponent<RectTransform>().localPosition = new Vector3(0, 9999, 0);
        for (int i = 0; i < ExtraTitles.Length; i++)
        {
            ExtraTitles[i].localPosition = new Vector3(0, 0, 0);
        }

        // Killing the rig's tweens first stops a camera move started by Show from still running
        // against this one; the rig then eases to (0, 150, 0) over one second.
        Camera.main.transform.parent.DOKill();
        Camera.main.transform.parent.DOLocalMove(new Vector3(0, 150, 0), 1f);

        // A 9999 offset pushes each control far outside the visible canvas rather than disabling
        // it; Show brings the needed ones back by setting real coordinates.
        BtnObject.localPosition = new Vector3(9999, 0, 0);
        BtnObjectHome.localPosition = new Vector3(9999, 0, 0);
        NeedLevel.localPosition = new Vector3(9999, -110, 0);
        NeedLevel2.localPosition = new Vector3(9999, -110, 0);
        UnlockBtn.anchoredPosition = new Vector3(9999, -20, 0);
        UnlockTimer.anchoredPosition = new Vector3(9999, -110, 0);

        // Bars go to ±370 here and to ±355 in Show, so they slide 15 units inward while the panel
        // is open.
        TopBar.DOLocalMoveY(370, 1);
        BotBar.DOLocalMoveY(-370, 1);

        IsShown = false;
        Unlocker.ActivePortal = "";
    }

    public void Show(int Index, int _enterLvl)
    {
        // An Index outside 1 to 5 matches no layout block, but GoBtn is still filled and the panel
        // still appears.
        if (!IsShown)
        {
            EnergyObject.localPosition = new Vector3(500, -110, 0);
            TopBar.DOLocalMoveY(355, 1);
            BotBar.DOLocalMoveY(-355, 1);
            IsShown = true;
            if (Index == 1)
            {
                Camera.main.transform.parent.DOKill();
                Camera.main.transform.parent.DOLocalMove(new Vector3(30, 100, 0), 1f);
                Camera.main.transform.DOLocalMove(StartPoses[0], 1f);
                BtnObject.localPosition = new Vector3(9999, -120, 0);
                // Location 1 shows only the home button at x -446; the go button stays off screen.
                BtnObjectHome.localPosition = new Vector3(-446, -120, 0);
                NeedLevel.localPosition = new Vector3(9999, -120, 0);
                NeedLevel2.localPosition = new Vector3(9999, -110, 0);
                UnlockBtn.anchoredPosition = new Vector3(9999, -20, 0);
                EnergyNeed.text = "25";
            }
            if (Index == 2)
            {

                Camera.main.transform.parent.DOKill();
                Camera.main.transform.parent.DOLocalMove(new Vector3(30, 100, 0), 1f);
                Camera.main.transform.DOLocalMove(StartPoses[1], 1f);
                BtnObject.localPosition = new Vector3(-446, -110, 0);
                BtnObjectHome.localPosition = new Vector3(9999, -110, 0);
                NeedLevel.localPosition = new Vector3(9999, -110, 0);
                NeedLevel2.localPosition = new Vector3(9999, -110, 0);
                UnlockBtn.anchoredPosition = new Vector3(9999, -20, 0);
                EnergyNeed.text = "25";
            }
            if (Index == 3)
            {
                Camera.main.transform.parent.DOKill();
                Camera.main.transform.parent.DOLocalMove(new Vector3(30, 100, 0), 1f);
                Camera.main.transform.DOLocalMove(StartPoses[2], 1f);
                BtnObject.localPosition = new Vector3(-446, -110, 0);
                BtnObjectHome.localPosition = new Vector3(9999, -110, 0);
                NeedLevel.localPosition = new Vector3(9999, -110, 0);
                NeedLevel2.localPosition = new Vector3(9999, -110, 0);
                UnlockBtn.anchoredPosition = new Vector3(9999, -20, 0);
                EnergyNeed.text = "25";
            }
            if (Index == 4)
            {
                Camera.main.transform.parent.DOKill();
                Camera.main.transform.parent.DOLocalMove(new Vector3(30, 115, 0), 1f);
                Camera.main.transform.DOLocalMove(StartPoses[3], 1f);
                BtnObjectHome.localPosition = new Vector3(9999, -110, 0);
                // Locations 4 and 5 record their name in Unlocker.ActivePortal, which Hide resets.
                Unlocker.ActivePortal = "Darkwood";
                BtnObjectHome.localPosition = new Vector3(9999, -110, 0);
                // When TsDarkwood.Days is below 1, the timer and the go button are shown;
                // otherwise only the unlock button appears, at x 325, and the go button keeps the
                // offscreen spot that Hide gave it.
                if (Unlocker.TsDarkwood.Days < 1)
                {
                    UnlockTimer.anchoredPosition = new Vector3(0, -110, 0);
                    BtnObject.localPosition = new Vector3(-446, -110, 0);
                }
                else
                {
                    UnlockBtn.anchoredPosition = new Vector3(325, -20, 0);
                }

                EnergyNeed.text = "25";
            }
            if (Index == 5)
            {
                Camera.main.transform.parent.DOKill();
                Camera.main.transform.parent.DOLocalMove(new Vector3(30, 115, 0), 1f);
                Camera.main.transform.DOLocalMove(StartPoses[4], 1f);
                BtnObjectHome.localPosition = new Vector3(9999, -110, 0);
                Unlocker.ActivePortal = "Ruins";
                if (Unlocker.TsRuins.Days < 1)
                {
                    UnlockTimer.anchoredPosition = new Vector3(0, -110, 0);
                    BtnObject.localPosition = new Vector3(-446, -110, 0);
                }
                else
                {
                    UnlockBtn.anchoredPosition = new Vector3(325, -20, 0);
                }
           
                EnergyNeed.text = "25";
            }
            // GoBtn receives the location index and entry level on each Show, after the layout is
            // set.
            GoBtn.Index = Index;
            GoBtn.EnterLvl = _enterLvl;
            GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
            for (int i = 0; i < ExtraTitles.Length; i++)
            {
            }
        }
    }

    void Update()
    {
  
        // Pads the fraction to two digits: Energy 42 with IntDeltaPart 7 shows "42.07", and with
        // 15 shows "42.15".
        if (Energy.IntDeltaPart > 9)
        {
            TotalEnergy.text = Energy.Energy + "." + Energy.IntDeltaPart;
        }
        else
        {
            TotalEnergy.text = Energy.Energy + ".0" + Energy.IntDeltaPart;
        }
        // At exactly 100 the fraction is dropped and the text becomes "100", replacing the text
        // set just above.
        if (Energy.Energy == 100)
        {
            TotalEnergy.text = Energy.Energy.ToString();
        }
    }
}
