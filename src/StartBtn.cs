/*
 * Press feedback for a button that flips between a start and a done sprite: pressing shrinks it to
 * 90% of the size recorded in OnEnable, and release restores that size and swaps the sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartBtn : MonoBehaviour 
{
	Vector2 OriginalSize;

	public Sprite StartSprite;
	public Sprite DoneSprite;


	/// <summary>
	/// Starts true, so the first release shows DoneSprite.
	/// </summary>
	bool IsEnabled = true;



	void OnEnable()
	{
		OriginalSize = GetComponent<RectTransform>().sizeDelta;
	}

	public void SetDownState () 
	{
		GetComponent<RectTransform>().sizeDelta = new Vector2(OriginalSize.x * 0.9f,OriginalSize.y * 0.9f);
	}
	
	public void SetUpState () 
	{
		GetComponent<RectTransform>().sizeDelta = new Vector2(OriginalSize.x,OriginalSize.y);
		Swap();
	}



	public void Hide()
	{
	}

	public void Show()
	{
	}


	private void Swap()
	{
		IsEnabled = !IsEnabled;
		
		if (IsEnabled)
		{
			GetComponent<Image>().sprite = StartSprite;
		}
		else
		{
			GetComponent<Image>().sprite = DoneSprite;
		}
	}
}
