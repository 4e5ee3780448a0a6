/*
 * Releasing the button sets ResPlace.IsWorking; pressing does nothing.
 */
using UnityEngine;

public class StartWorkBtn : MonoBehaviour 
{

	public ResourceControl ResPlace;
	
	// Use this for initialization
	void Start () 
	{
	}

	public void UpState()
	{
		ResPlace.IsWorking = true;
	}

	public void DownState()
	{

	}
}
