// SKELETON: declarations only, to be written.
using UnityEngine;

public class EnemyHpScript : MonoBehaviour
{
    public void HpHit(float damage) {}
    public float MaxHp;
    public Transform Target;
    public RectTransform canvas;
    public float prograess;
}
