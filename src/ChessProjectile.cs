/*
 * Moves a projectile to a target with a tween; on arrival it damages the target, optionally shows
 * a crit number, plays particles and removes itself.
 */
using DG.Tweening;
using UnityEngine;

public class ChessProjectile : MonoBehaviour
{
    public int Damage;
    ChessLogic Trgt;
    int DMG;
    public ParticleSystem Parts;
    bool Proc;
    public GameObject CritNum;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void FlyAndDamage(int Damage, ChessLogic Target, bool ProcCrit)
    {
        // The tween lasts 0.3 to 0.4 seconds toward the target's world position; Finish runs only
        // on completion, after the fields below are already set.
        transform.DOLocalMove(Target.transform.position, Random.Range(0.3f,0.4f)).OnComplete(Finish).SetEase(Ease.InCubic);
        transform.eulerAngles = new Vector3(-90f, 0, 0);
        Trgt = Target;
        DMG = Damage;
        Proc = ProcCrit;
    }

    public void Finish()
    {
        // Unity's null check also catches a target destroyed during the flight.
        if(Trgt != null)
        {
            Trgt.GetDamage(DMG);
        }

        if(Proc)
        {
            GameObject ShowDMG = Instantiate(CritNum);
            ShowDMG.transform.position = transform.position;
            ShowDMG.GetComponent<ShowSomeDamage>().ActivateCrit(DMG.ToString(), new Color(1, 0, 0), transform.position);
        }

        Parts.Play();
        GetComponent<MeshRenderer>().enabled = false;
        // The delay lets the particles play after the mesh is hidden.
        Destroy(gameObject, 0.3f);
    }
}
