using UnityEngine;

public class DestroyCoin : MonoBehaviour 
{
	public GameObject coin_break;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A coin is removed when it falls below y = -5, when coins are hidden, or after an endless
		// failure.
		if(transform.localPosition.y < -5)
		{
			Destroy (transform.gameObject);
		}

		if (LevelDestroy.coining_invisible)
		{
			Destroy (transform.gameObject);
		}
		if (LevelEggCollider.isEndlessFail) 
		{
			Destroy (gameObject);
		}
	}
}
