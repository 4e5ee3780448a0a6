using UnityEngine;

/// <summary>
/// Has no behaviour yet.
/// </summary>
public class StartElementalScene : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	}
}
