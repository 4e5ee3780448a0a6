using UnityEngine;

/// <summary>
/// Has no behaviour yet.
/// </summary>
public class StartSkeletScene : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	}
}
