/*
 * Makes a world object clickable once the hero is near: Activate fades the object and its first
 * two children in and enlarges it, and Disable fades them out. A press sets OkayPressed. Holding
 * for one second on a Movable object hands it to PlaceControl instead, while a normal release
 * dispatches on Type to a panel, loot, portal or lock action through Interaction, Fader and
 * AudioUiCtrl. The object needs a Renderer on itself and on children 0 and 1.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class InteractionClick : MonoBehaviour
{
    /// <summary>
    /// Type selects what a release does; a value with no matching branch only plays the button
    /// sound.
    /// </summary>
    public int Type;
    public bool InGame;
    public bool CloseToHero;
    public bool OkayPressed;
    public bool IsLocked = true;
    public GameObject Hero;
    public InteractionControl Interaction;
    public MoveBuildingControl PlaceControl;
    public int BuildingIndex;
    public OpeningCrate CrateOpener;
    public bool Movable;
    public string LootType;
    public FaderOut Fader;
    public int LootIndex;
    public bool IsSavedFirstLoot = false;
    public AudioUiController AudioUiCtrl;
    public string MessageType;
    /// <summary>
    /// Seconds the press must be held before move mode opens, reset to 1 whenever the hold is
    /// interrupted.
    /// </summary>
    public float MovePressedTimer = 1f;

    private void Start()
    {
        OkayPressed = false;
        // Starts invisible and at 0.3 scale until Activate runs.
        base.GetComponent<Renderer>().material.DOFade(0f, 0.1f);
        base.transform.GetChild(0).GetComponent<Renderer>().material.DOFade(0f, 0.5f);
        base.transform.GetChild(1).GetComponent<Renderer>().material.DOFade(0f, 0.5f);
        CloseToHero = false;
        InGame = true;
        base.transform.DOScale(0.3f, 0.1f);
    }

    private void Update()
    {
        // The countdown runs only while all four conditions hold, and the else branch resets the
        // timer as soon as any one fails.
        if (OkayPressed && Interaction.AllowInteraction && Input.GetMouseButton(0) && Movable)
        {
            MovePressedTimer -= Time.deltaTime;
            if (MovePressedTimer <= 0f)
            {
                MovePressedTimer = 1f;
                // Clearing OkayPressed stops the later release from also triggering the Type
                // action, and clearing AllowInteraction blocks further Update and OnMouseUp
                // actions while it stays false.
                OkayPressed = false;
                this.PlaceControl.Open(this.BuildingIndex);
                Interaction.AllowInteraction = false;
            }
            
        }
        else
        {
            MovePressedTimer = 1f;
        }
    }

    public void OnMouseDown()
    {
        if (CloseToHero)
        {
            MovePressedTimer = 1f;
            OkayPressed = true;
            // DOKill stops any running scale tween first so the press shrink is not overridden by
            // an earlier one.
            base.transform.DOKill(false);
            base.transform.DOScale(0.3f, 0.1f);
        }
    }

    public void OnMouseUp()
    {
        if (CloseToHero)
        {
            base.transform.DOKill(false);
            base.transform.DOScale(0.35f, 0.1f);
        }
        // The action fires only if the press began on this object while near the hero, since
        // OnMouseDown is what sets OkayPressed.
        if (this.CloseToHero && Interaction.AllowInteraction)
        {
            if(OkayPressed)
            {
                OkayPressed = false;
                if (Type == 2)
                {
                    Interaction.OpenStorage();
                }
                if (Type == 1)
                {
                    Interaction.OpenEnchant();
                }
                if (Type == 1488)
                {
                    Interaction.OpenAltar();
                }
                if (Type == 3)
                {
                    Interaction.OpenFurnance();
                }
                if (Type == 4)
                {
                    Interaction.OpenWorkbenchReciepies();
                }
                if (Type == 5)
                {
                    Interaction.OpenSewReciepies();
                }
                if (Type == 6)
                {
                    Interaction.OpenCampfire();
                }
                if (Type == 7)
                {
                    Interaction.OpenAnvil();
                }
                if (Type == 8)
                {
                    Interaction.OpenSharpen();
                }
                if (Type == 9)
                {
                    Interaction.OpenLibrary();
                }

                if (Type == 11)
                {
                    Interaction.OpenPostbox();
                }

                if (Type == 101)
                {
                    Interaction.OpenMessage(MessageType);
                }

                if (Type == 102)
                {
                    Interaction.OpenDialog();
                }

                if (Type == 10)
                {
                    // An unlocked container opens its loot by LootIndex and LootType, while a
                    // locked one plays the collect sound and hides itself.
                    if(!IsLocked)
                    {
                        Interaction.OpenLoot(LootIndex, LootType);
                    }
                    else
                    {
                        AudioUiCtrl.CollectPlay();
                        Disable();
                    }                   
                }

                if(Type == 667)
                {
                    Fader.PortalToDarkwood2();
                }              

                if (Type == 666)
                {                
                    AudioUiCtrl.PortalPlay();
                    // Clears the three saved loot keys before fading out.
                    PlayerPrefs.SetString("LastSavedLoot", "");
                    PlayerPrefs.SetString("LastSavedLootIslandA", "");
                    PlayerPrefs.SetString("LastSavedLootIslandB", "");
                    Fader.Fade();
                 
                }

                // Type 228 acts only while locked; once IsLocked is false the release just plays
                // the button sound.
                if(Type == 228 && IsLocked)
                {
                    AudioUiCtrl.KeysPlay();
                    Disable();
                }

                // Plays for every release that reaches the dispatch, whichever Type matched.
                AudioUiCtrl.BtnPlay();
            }
        }
    }

    public void Activate()
    {
        CloseToHero = true;
        // Each fade is killed before restarting, so Activate and Disable can interrupt each other
        // mid-tween without the old fade finishing on top.
        this.GetComponent<Renderer>().material.DOKill(false);
        this.GetComponent<Renderer>().material.DOFade(1f, 0.5f);
        base.transform.GetChild(0).GetComponent<Renderer>().material.DOKill(false);
        base.transform.GetChild(0).GetComponent<Renderer>().material.DOFade(1f, 0.5f);
        base.transform.GetChild(1).GetComponent<Renderer>().material.DOKill(false);
        base.transform.GetChild(1).GetComponent<Renderer>().material.DOFade(1f, 0.5f);
        base.transform.DOScale(0.35f, 0.4f);
    }

    public void Disable()
    {
        OkayPressed = false;
        this.CloseToHero = false;
        this.GetComponent<Renderer>().material.DOKill(false);
        this.GetComponent<Renderer>().material.DOFade(0f, 0.5f);
        base.transform.GetChild(0).GetComponent<Renderer>().material.DOKill(false);
        base.transform.GetChild(0).GetComponent<Renderer>().material.DOFade(0f, 0.5f);
        base.transform.GetChild(1).GetComponent<Renderer>().material.DOKill(false);
        base.transform.GetChild(1).GetComponent<Renderer>().material.DOFade(0f, 0.5f);
        base.transform.DOScale(0.3f, 0.4f);
    }
}
