using UnityEngine;

public class HuddlesDestroy : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		// Only the player car entering removes the first object tagged end_huddles.
		if (coll.transform.tag == "playercar") 
		{
			Destroy (GameObject.FindWithTag ("end_huddles"));
			print ("huddles Destroy");
			print (coll.transform.name);
		}
	}
	void OnTriggerExit2D(Collider2D coll)
	{
	
	}
}
