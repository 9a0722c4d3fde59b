/*
 * A stick figure part turns red, spawns a blood effect for 1.2 seconds and has its parent
 * destroyed after 7 seconds when the object tagged playercar hits it.
 */
using UnityEngine;

public class StickMan : MonoBehaviour
{

	private Rigidbody2D[] _isKinematic;
	string playername;
	public GameObject blood;
	GameObject blood_clone;
	void Start () {

		playername = GameObject.FindWithTag("playercar").name;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D coll)
	{

		// Any collision, not only with the player car, makes the body dynamic so physics moves it.
		transform.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
		// Compares names with the object currently tagged playercar, which is looked up again on
		// every collision.
		if(coll.gameObject.name == ""+GameObject.FindWithTag("playercar").name)
		{
			GameObject parent = transform.parent.gameObject;
			transform.gameObject.GetComponent<SpriteRenderer>().color = Color.red;
			 blood_clone = Instantiate(blood, transform.position, Quaternion.identity);
			Destroy (blood_clone, 1.2f);
			// Destroys the parent so the whole figure goes, not just the part that was hit.
			Destroy(parent, 7.0f);
		}

	}



}
