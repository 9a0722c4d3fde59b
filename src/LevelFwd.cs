/*
 * Works as the accelerator button for the player car. While the button is held, from OnMouseDown
 * to OnMouseUp, FixedUpdate pushes the car forward with an impulse of speed_fwd times the step
 * time. It stops pushing once the level fails or completes. Inside FixedUpdate, Time.deltaTime
 * returns the fixed step, so 400 with the default 0.02 s step gives 8 per step.
 */
using UnityEngine;

public class LevelFwd : MonoBehaviour {

	public GameObject fwd;
	public float speed_fwd;
	bool flag;
	float path_size;

	GameObject bom;

	GameObject playercar;

	// Use this for initialization

	AudioSource audios;

	RaycastHit hit;
	void Start () {
		// Car 4 overrides the Inspector speed.
		if (PlayerPrefs.GetInt ("select_car") == 4) {
			speed_fwd = 400;
		} 

		audios = GetComponent<AudioSource> ();

		bom = GameObject.FindWithTag ("bombing");

		playercar = GameObject.FindWithTag ("playercar");

	}

	void FixedUpdate()
	{

		if (LevelCameraMoving.loading_wait == true) {

			if (flag && (!bom.GetComponent<LevelEggCollider> ().level_failed_tween) && 
			
				(!Camera.main.GetComponent<LevelCameraMoving> ().level_complete_tween)) {
				
				playercar.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (speed_fwd * Time.deltaTime, 0f), ForceMode2D.Impulse);




			}
		}

	}

	void OnMouseDown(){
		
		if (LevelCameraMoving.loading_wait == true) {

			flag = true;

			// Starts the engine sound only when it isn't already playing, the level is still
			// running and the game isn't paused.
			if ((audios.isPlaying == false)&&
				(!Camera.main.GetComponent<LevelCameraMoving> ().level_complete_tween) &&
				(!GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider> ().level_failed_tween) && 
				(LevelDestroy.soundPause == false)) {

				if (PlayerPrefs.GetString ("sound") == "on") {

					audios.Play ();
				}
			}

		}
	}

	void OnMouseUp(){
		flag = false;
	}


} // class
