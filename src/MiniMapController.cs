/*
 * Scrolls a minimap texture with the hero: every frame it turns the hero's world x and z into an
 * offset for the "_Map" texture on the Image's material and applies Scale.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using lanriniaCharacterController;

public class MiniMapController : MonoBehaviour
{
    public GameObject Hero;
    private Image imgComp;
    public Vector2 Offset = new Vector2(0,0);
    public Vector2 Scale = new Vector2(0, 0);
    public float ScrollSpeed;
    
    void Start()
    {
        imgComp = GetComponent<Image>();
    }
    
    void Update()
    {
        // Each axis is position / 100 * ScrollSpeed + 0.1; for x 200 and ScrollSpeed 0.5 the
        // offset is 1.1.
        Offset = new Vector2(Hero.transform.position.x / 100 * ScrollSpeed + 0.1f, Hero.transform.position.z / 100 * ScrollSpeed + 0.1f);
        imgComp.material.SetTextureOffset("_Map", Offset);
        imgComp.material.SetTextureScale("_Map", Scale);
    }
}
