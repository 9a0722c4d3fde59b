/*
 * Drives an endless road through a path marker trigger. When the player car enters the marker, it
 * spawns one obstacle near the car. It also moves the other road piece to sit one path width past
 * this one, so path1 and path2 leapfrog each other. Which branch runs depends on whether this
 * object is named "path1_mark" or "path2_mark".
 */
using UnityEngine;

public class PathChanging : MonoBehaviour {

	public string path_marking;

	public string player_name;

	public GameObject huddles;

	GameObject huddle_clone;

	public GameObject path1;

	public GameObject path2;

	float path_size;

	GameObject huddle;

	GameObject player_car;

	void Start () 
	{
		// The width of path1's collider is used as the offset for both pieces.
		path_size = path1.GetComponent<Collider2D> ().bounds.size.x;

		huddle = GameObject.FindWithTag ("end_huddles");

		player_car = GameObject.FindWithTag ("playercar");
	}

	void Update ()
	{

		
	}
		
	void OnTriggerEnter2D(Collider2D coll)
	{
		// Spawns the obstacle prefab only while huddle_clone is null, so this marker creates at
		// most one live instance.
		if (huddle_clone == null && coll.transform.tag == "playercar") {
			huddle_clone = Instantiate (huddles, new Vector3 (player_car.transform.localPosition.x -2.92f, 1.63f, 5f), Quaternion.identity);

			print ("huddles instantiate");
		}

		if (coll.transform.tag == "playercar" && transform.name == "path1_mark") 
		{
			// For example, with path1 at x 0 and a width of 20, path2 moves to x 20. path2_mark
			// later puts path1 at 40.
			path2.transform.localPosition = new Vector3 (path1.transform.localPosition.x + path_size, path2.transform.localPosition.y, path2.transform.localPosition.z);

			path_marking = transform.gameObject.name;
			player_name = coll.transform.gameObject.name;
		}

		if (coll.transform.tag == "playercar" && transform.name == "path2_mark") 
		{
			path1.transform.localPosition = new Vector3 (path2.transform.localPosition.x + path_size, path1.transform.localPosition.y, path1.transform.localPosition.z);
			path_marking = transform.gameObject.name;
			player_name = coll.transform.gameObject.name;
		}
	}

	void OnTriggerExit2D(Collider2D coll)
	{
	}

}
