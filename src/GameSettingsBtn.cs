/*
 * Gives press feedback for the settings button: pressing shrinks it to 95% of its starting scale,
 * and releasing restores the scale and opens the settings through ChessGUI.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameSettingsBtn : MonoBehaviour
{
	private float StartScale;
	public ChessGUI GUI;
    void Start()
    {
        StartScale = transform.localScale.x;
    }
    public void UpState(){
    	transform.localScale = new Vector3(StartScale,StartScale,StartScale);

    	
    	GUI.OpenSettings();
    }
    public void DownState(){
    	transform.localScale = new Vector3(StartScale*0.95f,StartScale*0.95f,StartScale*0.95f);
    }
}
