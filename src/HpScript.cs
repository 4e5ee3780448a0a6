/*
 * Renders a hit point bar by feeding CurrentHp/MaxHp into the Image material and writing CurrentHp
 * as text each frame, while OkShow and HideHelper scale the parent in or out over 0.5 seconds.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

public class HpScript : MonoBehaviour
{
    public float CurrentHp = 100f;
    public int MaxHp = 100;

    private Material HpMat;

    public TextMeshProUGUI TextMesh;

    public bool growing;

    public bool IsRelax = true;

	void Start ()
    {
        HpMat = GetComponent<Image>().material;
	}
	
	void Update ()
    {
        // CurrentHp is a float, so the ratio is not truncated: 45 of 100 gives 0.45.
        HpMat.SetFloat("_CurrentHp", CurrentHp / MaxHp);

        TextMesh.text = CurrentHp.ToString();
    }

    public void SetMaxHp(int hp)
    {
        MaxHp = hp;
    }

    public void OkShow()
    {
        IsRelax = false;
        // Scales the parent back up, the counterpart of HideHelper.
        transform.parent.DOScale(new Vector3(1f, 1f, 1f), 0.5f);
    }

    public void HideHelper()
    {
        IsRelax = true;
        transform.parent.DOScale(new Vector3(0f, 0f, 0f), 0.5f);

    }
}
