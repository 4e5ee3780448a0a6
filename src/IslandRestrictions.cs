/*
 * In the Beach scene only, watches the object's distance from the world origin. Past Range1 it
 * starts the water particles and sets AudioHeroCtrl.InWater. Past Range it pushes the Rigidbody
 * back toward the center, harder the further out it is. In any other scene the particles and the
 * flag are kept off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class IslandRestrictions : MonoBehaviour
{
    public bool IsWorking;

    Vector3 Center;
    public float Force;
    public float Range;
    public float Range1;
    private bool PartsPlaying;

    public ParticleSystem WaterParts;
    public ParticleSystem WaterParts2;

    public AudioHeroController AudioHeroCtrl;
    void Start()
    {
        Center = new Vector3(0f, 0f, 0f);
        // IsWorking is set only here, by the scene name.
        if (SceneManager.GetActiveScene().name == "Beach")
        {
            IsWorking = true;
        } else
        {
            IsWorking = false;
        }
    }

    private void FixedUpdate()
    {
        if (IsWorking)
        {
            float Dist = Vector3.Distance(new Vector3(0f, 0f, 0f), transform.position);
            // PartsPlaying makes Play run once per crossing, while Stop runs on every step inside
            // Range1.
            if (Dist> Range1 && !PartsPlaying)
            {
                PartsPlaying = true;
                WaterParts.Play();
                WaterParts2.Play();
                AudioHeroCtrl.InWater = true;
            }
            if (Dist <= Range1)
            {
                PartsPlaying = false;
                WaterParts.Stop();
                WaterParts2.Stop();
                AudioHeroCtrl.InWater = false;
            }
            // Particle height follows distance: 50 at Dist 8, 0 at Dist 6.5 and 100 at Dist 9.5.
            WaterParts.transform.localPosition = new Vector3(0, 50 - ((8 - Dist) * 50 / 1.5f), -5);
            if (Dist> Range)
            {
                // The force grows with the overshoot. For example, Range 10, Dist 12 and Force 5
                // give a pull of 10 toward the center.
                Vector3 dir = (Center - transform.position).normalized * Force * (Dist - Range);
                GetComponent<Rigidbody>().AddForce(dir);
            }
        } else
        {
            PartsPlaying = false;
            WaterParts.Stop();
            WaterParts2.Stop();
            AudioHeroCtrl.InWater = false;
        }
        
    }
}
