/*
 * Turns fire particles and the fire sound on and off according to the Type string: "Campfire"
 * drives one particle system and "Furnance" drives three. The TurnedOn flag guards both methods,
 * so a repeated TurnOn or TurnOff does nothing. Any other Type only flips the flag.
 */
using System;
using UnityEngine;

public class EffectsTurner : MonoBehaviour
{
    public bool TurnedOn = false;
    public string Type;
    public ParticleSystem Campfire1;
    public ParticleSystem Furnance1;
    public ParticleSystem Furnance2;
    public ParticleSystem Furnance3;
    public AudioSource SoundFire;
    void Start()
    {
        
    }

    public void TurnOn()
    {
        if(!TurnedOn)
        {
            TurnedOn = true;
            if(Type == "Campfire")
            {
                Campfire1.Play();
                
                

                SoundFire.Play();
            }
            if(Type == "Furnance")
            {
                Furnance1.Play();
                Furnance2.Play();
                Furnance3.Play();
                SoundFire.Play();
            }
        }
    }
    public void TurnOff()
    {
        // Stop is issued only after a TurnOn has set the flag, so TurnOff on a fresh object is
        // ignored.
        if (TurnedOn)
        {
            TurnedOn = false;
            if (Type == "Campfire")
            {
                Campfire1.Stop();
                
                SoundFire.Stop();
            }
            if (Type == "Furnance")
            {
                Furnance1.Stop();
                Furnance2.Stop();
                Furnance3.Stop();
                SoundFire.Stop();
            }
        }
    }
}
