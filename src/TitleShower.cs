/*
 * Toggles a panel between shown and hidden by tweening its local y to 40 below or 60 above half
 * the screen height; it starts as hidden.
 */
using DG.Tweening;
using UnityEngine;

public class TitleShower : MonoBehaviour {
	
	
	void Start () 
	{
		
	}

	bool Hided = true;
	

	public void Switch()
	{
		if (Hided) 
		{
			Hided = false;
			// Killing the running tween keeps a fast double switch from mixing two moves.
			GetComponent<RectTransform>().DOKill();
			GetComponent<RectTransform>().DOLocalMoveY(Screen.height/2-40,0.3f);
		} 
		else
		{
			Hided = true;
			GetComponent<RectTransform>().DOKill();
			GetComponent<RectTransform>().DOLocalMoveY(Screen.height/2+60,0.3f);
		}
	}
}
