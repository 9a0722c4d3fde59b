/*
 * Handles the forward pedal. While it is held after the start delay, each physics step pushes the
 * player car right unless the level has failed. A press also starts the engine sound when sound is
 * on and the game isn't paused.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class RunPlayer : MonoBehaviour {

	public GameObject fwd;

	public float speed_fwd;

	bool flag;

	public GameObject background;

	AudioSource audios;

	Vector2 offset;

	bool end_fail;

	GameObject bombing;

	GameObject playercar;

	void Start () 
	{
		end_fail = false;
		audios = GetComponent<AudioSource> ();

		bombing = GameObject.FindWithTag ("bombing");

		playercar = GameObject.FindWithTag ("playercar");

		// Car 4 gets a fixed force of 400, which replaces the Inspector value.
		if (PlayerPrefs.GetInt ("select_car") == 4) {
			speed_fwd = 400f;
		}
	}

	void FixedUpdate () 
	{

		if (MovingCamera.loading_wait_end) {

			end_fail = bombing.GetComponent<LevelEggCollider> ().end_fail;

			if (flag && !end_fail) {

				// Inside FixedUpdate, deltaTime is the fixed step, so with a step of 0.02 a speed
				// of 400 gives an impulse of 8 per step.
				playercar.GetComponent <Rigidbody2D>().AddForce(new Vector2(speed_fwd * Time.deltaTime, 0), ForceMode2D.Impulse);

			}
		}
	}

	void OnMouseDown()
	{
		if (MovingCamera.loading_wait_end) {
			if (!CarGenerate.isTouchEnable) {
				flag = true;

				if (!audios.isPlaying && !ReplayEgg.soundPauseEnd && PlayerPrefs.GetString ("sound") == "on") {
					audios.Play ();
				}

			}
		}

	}

	void OnMouseUp()
	{
		flag = false;
	}

}
