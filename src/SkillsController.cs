/*
 * Toggles a skills panel: when Hided is set, it slides to local y 0 and clears the flag; otherwise
 * it slides to y 500 and sets the flag, each over 0.3 s.
 */
using UnityEngine;
using DG.Tweening;

public class SkillsController : MonoBehaviour
{
    public bool Hided = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Switch()
    {
        if (Hided)
        {
            Hided = false;
            GetComponent<RectTransform>().DOLocalMoveY(0f, 0.3f);
            return;
        }

        Hided = true;
        GetComponent<RectTransform>().DOLocalMoveY(500, 0.3f);
        
        
    }
}
