/*
 * Makes the camera follow the player car and times the start of the level. delay_end counts up
 * until it passes 3 seconds, then loading_wait_end is set, and other scripts read both statics.
 */
using UnityEngine;

public class MovingCamera : MonoBehaviour {

	GameObject player;
	Vector3 vec;

	Vector2 play;

	Vector2 scen;

	AudioSource audios;

	public static bool loading_wait_end;

	public static float delay_end;

	void Start () 
	{
		loading_wait_end = false;

		vec = transform.localPosition;

		audios = GetComponent<AudioSource> ();
		if(!audios.isPlaying && PlayerPrefs.GetString("sound") == "on") {
			audios.Play ();
		}

		delay_end = 0;

	}

	void Update () 
	{
		if (!loading_wait_end) {
			delay_end = delay_end + Time.deltaTime;
		}

		if (delay_end > 3f && !loading_wait_end) {
			loading_wait_end = true;
		}
		
		vec.x = GameObject.FindWithTag ("playercar").transform.localPosition.x;

		vec.x = vec.x + 1;

		// The target is one unit ahead of the car's x, with y and z kept from Start. MoveTowards
		// moves at most 3 units per frame.
		transform.localPosition = Vector3.MoveTowards (transform.localPosition, vec, 3f);
	}
}
