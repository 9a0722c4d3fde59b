/*
 * When this object hits path1 or path2, it reads the meter value from the ApplyingForce on the
 * third child of "car". It saves that value as the best distance if it is at least the stored one,
 * then reloads the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EggCollider : MonoBehaviour 
{
	int final_distance;
	GameObject car;
	// Use this for initialization
	void Start () 
	{
		car = GameObject.Find ("car");
	}
	
	// Update is called once per frame
	void Update () 
	{
	}


	void  OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.name == "path1" || coll.gameObject.name == "path2") 
		{

			final_distance = car.transform.GetChild (2).GetComponent<ApplyingForce> ().meter;
			// With no saved distance the stored value reads 0, so the first run always writes.
			if (PlayerPrefs.GetInt ("distance") <= final_distance) 
			{
				PlayerPrefs.SetInt ("distance", final_distance);

			}
			SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
		}
	}
}
