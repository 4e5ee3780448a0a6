/*
 * Full-screen tint sized to 1400 square. Show and ShowPortals move it to the origin with a
 * half-transparent purple or a near-black material colour, and Hide parks it at y 9999 instead of
 * disabling it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TintControl : MonoBehaviour 
{
	public Image Image;

	// Use this for initialization
	void Start () 
	{
		GetComponent<RectTransform>().sizeDelta = new Vector2(1400,1400);
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	public void Show()
	{
		Image.material.color = new Color(0.1f,0,0.3f,0.5f);
		GetComponent<RectTransform>().localPosition = new Vector3(0,0,0.03f);
	}

	public void ShowPortals()
	{
		Image.material.color = new Color(0,0,0,0.95f);
		GetComponent<RectTransform>().localPosition = new Vector3(0,0,0.03f);
	}
	
	public void Hide()
	{
		GetComponent<RectTransform>().localPosition = new Vector3(0,9999,0.03f);
	}

}
