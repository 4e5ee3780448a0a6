using UnityEngine;

/// <summary>
/// Tables indexed by item id; entry 0 is used as the empty picture.
/// </summary>
public class SpritesAndTitles : MonoBehaviour 
{
	public Sprite[] ItemSprites = new Sprite[0];
	public string[] ItemTitles = new string[0];


	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
