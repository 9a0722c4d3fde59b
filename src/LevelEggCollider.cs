/*
 * Decides when a level fails, and ends endless runs. Outside scene 26, Update fails timed levels
 * when LevelDestroy.time_left runs out, and OnCollisionEnter2D fails on contact with path1 or a
 * child of Rope. Either path spawns an explosion, launches the car with its wheel joints disabled,
 * and sets level_failed_tween, which LevelDestroy and LevelFwd poll. In scene 26, touching
 * endless_path ends the run once: it saves positions and the best distance, submits the score, and
 * shows the end board.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelEggCollider : MonoBehaviour {
	float destination_pos;
	float player_pos;
	public bool level_failed_tween;

	float duration;

	public static bool isEndlessFail;
	GameObject endless_Path;

	GameObject carclone;

	GameObject niddle;

	public Transform explo;

	/// <summary>
	/// Spawn position; its y is overwritten to move this object out of view after a crash.
	/// </summary>
	Vector3 start_pos;
	public bool end_fail;

	/// <summary>
	/// 1 until the explosion has been spawned, then 2, so the explosion happens only once.
	/// </summary>
	int explosion_state = 1;

	AudioSource audios;

	int final_distance;
	GameObject destination;
	GameObject playercar;

	float destination_size;
	WheelJoint2D[] wheel_joints;
	WheelJoint2D[] trolyJ;

	WheelJoint2D w1;
	WheelJoint2D w2;


	float at;


	int end_saved;



	public static bool distanceStop;
	// Use this for initialization
	void Start () {

		distanceStop = false;

		isEndlessFail = false;

		end_saved = 0;

		end_fail = false;
		start_pos = transform.localPosition;

		niddle = GameObject.FindWithTag ("niddle_rotation");

		print (PlayerPrefs.GetInt ("distance"));

		audios = GetComponent<AudioSource> ();

		if (SceneManager.GetActiveScene().buildIndex != 26) {
		
			destination = GameObject.Find ("destination");
		
			destination_size = destination.GetComponent<BoxCollider2D> ().bounds.size.x;
		}

		playercar = GameObject.FindWithTag ("playercar");

		carclone = playercar.transform.parent.gameObject;

		wheel_joints = playercar.GetComponents<WheelJoint2D> ();
	}

	// Update is called once per frame
	void Update () {


		// Both flags are needed so that time_left has been computed at least once before it is
		// compared with zero.
		if ((LevelCameraMoving.loading_wait)&&(LevelDestroy._countDownStart)) {



			if (SceneManager.GetActiveScene ().buildIndex != 26) {
			

				destination_pos = (int)destination.transform.localPosition.x - destination_size;

				player_pos = (int)playercar.transform.localPosition.x;

				duration = GameObject.Find ("UI Root").GetComponent<LevelDestroy> ().time_left;




				if (PlayerPrefs.GetInt ("mode") == 1) {
				

					// These cases must match the timed levels in LevelDestroy.Update. A level
					// timed there but missing here counts down without ever failing.
					switch (PlayerPrefs.GetInt ("select_level")) {

					case 3:
					case 5:
					case 8:
					case 10:
					case 12:
					case 15:
					case 18:
					case 19:
					case 22:

						// explosion_state makes the explosion and car launch happen once;
						// level_failed_tween is set every frame after that.
						if ((!LevelCameraMoving.is_level_complete) && (duration <= 0)) {


							print ("cccc=" + explosion_state);

							if (explosion_state == 1) {

								print ("destination_pos=" + destination_pos);

								Instantiate (explo, transform.localPosition, Quaternion.Euler (new Vector3 (-90, 0, 0)));

								GetComponent<SpriteRenderer> ().enabled = false;

								// A very light car plus an upward impulse makes it jump, and
								// disabling the wheel joints lets the wheels come loose.
								playercar.GetComponent<Rigidbody2D> ().mass = 0.1f;

								playercar.GetComponent<Rigidbody2D> ().AddForce ((transform.forward + transform.up) * 2.0f, ForceMode2D.Impulse);

								foreach (WheelJoint2D joint in wheel_joints) {
									joint.enabled = false;
								}


								if (PlayerPrefs.GetString ("sound") == "on") {
									audios.Play ();

								}



								explosion_state = 2;

							}


							level_failed_tween = true;
						}

						break;




					case 16:



						break;

					case 17:


						break;

					case 20:



						break;

					case 21:



						break;

					}











				} else if(PlayerPrefs.GetInt("mode")==2)
				{


				

					print ("mode value==="+PlayerPrefs.GetInt("mode"));


					switch (PlayerPrefs.GetInt ("select_level")) {




					case 9:
					case 11:
					case 1:
					case 5:

						if ((!LevelCameraMoving.is_level_complete) && (duration <= 0)) {


							print ("cccc=" + explosion_state);

							if (explosion_state == 1) {

								print ("destination_pos=" + destination_pos);

								Instantiate (explo, transform.localPosition, Quaternion.Euler (new Vector3 (-90, 0, 0)));

								GetComponent<SpriteRenderer> ().enabled = false;

								playercar.GetComponent<Rigidbody2D> ().mass = 0.1f;

								playercar.GetComponent<Rigidbody2D> ().AddForce ((transform.forward + transform.up) * 2.0f, ForceMode2D.Impulse);

								foreach (WheelJoint2D joint in wheel_joints) {
									joint.enabled = false;
								}


								if (PlayerPrefs.GetString ("sound") == "on") {
									audios.Play ();

								}



								explosion_state = 2;

							}


							level_failed_tween = true;
						}

						break;

				
					}



				}
			}
		}



	}

	void OnCollisionEnter2D(Collision2D coll) {

	


		if (SceneManager.GetActiveScene().buildIndex != 26) {
		
			if(coll.gameObject.name!= "coin(Clone)"){



				// && binds tighter than ||, so this reads: path1, or (has a parent and that parent
				// is named Rope).
				if ((coll.gameObject.name =="path1")||(coll.gameObject.transform.parent!=null)&&(coll.gameObject.transform.parent.gameObject.name == "Rope")) {





					// A crash after the level has already completed is ignored.
					if (GameObject.Find ("Main Camera").GetComponent<LevelCameraMoving> ().level_complete_tween == false) {

						if (PlayerPrefs.GetString ("sound") == "on") {
							audios.Play ();
						}

						playercar.GetComponent<Rigidbody2D> ().mass = 0.1f;

						playercar.GetComponent<Rigidbody2D> ().AddForce ((transform.forward + transform.up) * 2.0f, ForceMode2D.Impulse);


						foreach (WheelJoint2D joint in wheel_joints) {
							joint.enabled = false;
						}

						if (explosion_state == 1) {
							
							Instantiate (explo, transform.localPosition, Quaternion.Euler (new Vector3 (-90, 0, 0)));
							
							// Moves this object far below the scene so it disappears after
							// exploding.
							start_pos.y = -1000f;
							
							transform.localPosition = start_pos;
							
							explosion_state = 2;

							playercar.GetComponent<WheelJoint2D> ().enabled = false;

						} 

						level_failed_tween = true;

					}

				}

			}//coin checking

		}

		//playercar End_Path code





		else if(SceneManager.GetActiveScene().buildIndex==26 )
		{


			if (coll.transform.name == "endless_path"){

					// end_saved guards against repeated collisions, so the score is saved and
					// submitted once.
					if(end_saved==0){


					distanceStop = true;

					end_fail = true;

					isEndlessFail = true;




					playercar.GetComponent<Rigidbody2D> ().mass = 0.1f;

					playercar.GetComponent<Rigidbody2D> ().AddForce ((transform.forward + transform.up) * 2.0f, ForceMode2D.Impulse);



					foreach (WheelJoint2D joint in wheel_joints) {
						joint.enabled = false;
					}

					PlayerPrefs.SetFloat ("Camera_position", Camera.main.transform.localPosition.x);

					PlayerPrefs.SetFloat ("player_position", GameObject.FindWithTag ("playercar").transform.localPosition.x);

					PlayerPrefs.SetFloat ("path1_x", GameObject.Find ("path1").transform.position.x);

					PlayerPrefs.SetFloat ("path2_x", GameObject.Find ("path2").transform.position.x);




					if (PlayerPrefs.GetString ("sound") == "on") {

						audios.Play ();
					}

					// Hidden, non-colliding and kinematic, so this object no longer reacts to
					// physics after the run ends.
					GetComponent<SpriteRenderer> ().enabled = false;
					GetComponent<Collider2D> ().isTrigger = true;
					GetComponent<Collider2D> ().enabled = false;

					GetComponent<Rigidbody2D> ().isKinematic = true;

					final_distance = Camera.main.GetComponent<ApplyingForce> ().meter;



					// Example: best 300 and run 450 saves and submits 450; run 200 keeps 300,
					// which the end board shows as best.
					if (PlayerPrefs.GetInt ("distance") < final_distance) {


						PlayerPrefs.SetInt ("distance", final_distance);
						_GoogleService.SubmitScore (PlayerPrefs.GetInt ("distance"), "YOUR_LEADERBOARD_ID");
					}


					Instantiate (explo, transform.localPosition, Quaternion.Euler (new Vector3 (-90, 0, 0)));

					GameObject.FindWithTag ("end_dis").GetComponent<UILabel> ().text = "" + final_distance + "m";
					GameObject.FindWithTag ("end_best_dis").GetComponent<UILabel> ().text = "" + PlayerPrefs.GetInt ("distance") + "m";
					GameObject.FindWithTag ("end_coin").GetComponent<UILabel> ().text = "" + PlayerPrefs.GetInt ("total_coin");

					GameObject.FindWithTag ("respawn").GetComponent<TweenPosition> ().PlayForward();
					GameObject.FindWithTag ("blacky").GetComponent<TweenAlpha> ().PlayForward ();



					end_saved = 1;
				}

			}
		}




	} //void

}//class
