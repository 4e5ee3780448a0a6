using UnityEngine;

public class TimerControl : MonoBehaviour 
{

	/// <summary>
	/// Five places with three timers each, all starting at 100.
	/// </summary>
	public float[,] PlacesTimers = new float[5,3];

	// Use this for initialization
	void Start () 
	{
		//For Furnance
		for (int i = 0; i < 5; i++) 
		{
			PlacesTimers[i,0] = 100;
			PlacesTimers[i,1] = 100;
			PlacesTimers[i,2] = 100;
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
