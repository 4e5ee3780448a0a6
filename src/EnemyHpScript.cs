using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An enemy's HP bar on the screen canvas: it stays over its Target, shows prograess (Hp / MaxHp,
/// set by EnemiesHpController) in its image's shader and flashes the share a hit took.
/// </summary>
public class EnemyHpScript : MonoBehaviour
{
    public float MaxHp;
    public Transform Target;
    public RectTransform canvas;
    public float prograess;

    private float LostShare;

    void Update()
    {
        // The target's place on the screen, from 0..1 viewport units to the canvas's centred units.
        Vector3 ViewportPosition = Camera.main.WorldToViewportPoint(Target.position);
        GetComponent<RectTransform>().anchoredPosition = new Vector2(
            ViewportPosition.x * canvas.sizeDelta.x - canvas.sizeDelta.x * 0.5f,
            ViewportPosition.y * canvas.sizeDelta.y - canvas.sizeDelta.y * 0.5f);
        GetComponent<Image>().material.SetFloat("_CurrentHp", prograess);
        GetComponent<Image>().material.SetFloat("_LostHp", LostShare);
    }

    /// <summary>
    /// The part of the bar the hit took lights up and fades out in half a second.
    /// </summary>
    public void HpHit(float damage)
    {
        LostShare = damage / MaxHp;
        DOTween.To(() => LostShare, x => LostShare = x, 0f, 0.5f);
    }
}
