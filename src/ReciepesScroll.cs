using UnityEngine;

/// <summary>
/// The scrolled list of recipe cards. It sits at its top when the scene starts, and OpenScroll
/// puts it back there each time its panel is formed.
/// </summary>
public class ReciepesScroll : MonoBehaviour
{
    Vector3 TopPosition;

    void Awake()
    {
        TopPosition = transform.localPosition;
    }

    public void OpenScroll()
    {
        transform.localPosition = TopPosition;
    }
}
