/*
 * A press shrinks the button to 0.9, and release restores its scale and calls Interaction.CloseAll
 * before OpenInfo.
 */
using UnityEngine;
using DG.Tweening;

public class InfoBtn : MonoBehaviour
{
    public InteractionControl Interaction;

    void Start ()
    {
	
	}

    public void DownState()
    {
        transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
    }

    public void UpState()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
        Interaction.CloseAll();
        Interaction.OpenInfo();
    }
}
