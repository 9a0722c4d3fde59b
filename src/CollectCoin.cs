/*
 * Handles the player car's collisions. A coin is destroyed and counted, with a sound if sound is
 * on. Touching endless_path frees the car's rotation and clears CarGenerate.isTouchEnable.
 * Entering the destination trigger marks the level complete for LevelCameraMoving.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CollectCoin : MonoBehaviour 
{
	public static int cou;
	int cou2,c;
	UILabel collect_coin;
	AudioSource audios;
	bool stop;
	float at,elapsed;
	// Use this for initialization
	void Start () 
	{
		stop = false;
		elapsed = 0;

		cou = 0;
		at = 0;
		c = 0;
			// In scene 26 the label is not looked up and stays null, so the coin branch touches it
			// only outside that scene.
			if(SceneManager.GetActiveScene ().buildIndex != 26)
			{
				collect_coin = GameObject.FindWithTag ("level_collect_coin").GetComponent<UILabel> ();
			}
			audios = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
			elapsed += Time.deltaTime;
		// elapsed is never reset, so after two seconds this block runs again every frame. In scene
		// 26 it undoes the kinematic and trigger settings CarGenerate applies on resume.
		if (elapsed > 2) 
		{
			if (SceneManager.GetActiveScene ().buildIndex == 26) 
			{
				GameObject.FindWithTag ("playercar").GetComponent<Rigidbody2D> ().isKinematic = false;
				GameObject.FindWithTag ("bombing").GetComponent<Rigidbody2D> ().isKinematic = false;
				GameObject.Find ("back_tyre").GetComponent<Collider2D>().isTrigger = false;
				GameObject.Find ("front_tyre").GetComponent<Collider2D>().isTrigger = false;
			}
		}


	}





	void OnCollisionEnter2D (Collision2D coll)
	{
		if(coll.gameObject.tag == "coin")
		{
			if (SceneManager.GetActiveScene ().buildIndex == 26) 
			{
				// In scene 26 coins go straight into the stored total. Elsewhere they build up in
				// count_coin, which LevelCameraMoving adds to total_coin once at level completion.
				PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") + 1);
			}
			if(SceneManager.GetActiveScene ().buildIndex != 26)
			{
				LevelCameraMoving.count_coin++;
				collect_coin.text = "" + LevelCameraMoving.count_coin;
			}
			Destroy (coll.transform.gameObject);
			if(PlayerPrefs.GetString ("sound") == "on")
			{
				audios.Play ();
			}

		}
		if (coll.transform.name == "endless_path") 
		{
			GameObject.FindWithTag ("playercar").GetComponent<Rigidbody2D> ().freezeRotation = false;

		}


		if (coll.transform.name == "endless_path") {
			
			if (CarGenerate.isTouchEnable) {
				CarGenerate.isTouchEnable = false;
			}
		}

	}


	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.name == "destination") 
		{
			LevelCameraMoving.is_level_complete = true;
		}
	}
}
