using UnityEngine;

/// <summary>
/// Holds bomb prefabs assigned in the inspector.
/// </summary>
public class BombGenetrate : MonoBehaviour 
{
	public GameObject[] bombs;

	// Use this for initialization

	void Start () 
	{
			
	}


}
