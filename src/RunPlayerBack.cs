/*
 * Handles the reverse pedal. While it is held after the start delay, each physics step pushes the
 * player car left unless LevelEggCollider reports end_fail. A press starts the sound under the
 * same sound and pause checks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RunPlayerBack : MonoBehaviour {

	public GameObject fwd;

	public float speed_fwd;

	bool flag;

	public GameObject background;

	AudioSource audios;

	bool end_fail;

	GameObject bombing;

	GameObject playercar;


	void Start () 
	{
		end_fail = false;
		audios = GetComponent<AudioSource> ();

		bombing = GameObject.FindWithTag ("bombing");

		playercar = GameObject.FindWithTag ("playercar");
	}

	void FixedUpdate () 
	{
		if (MovingCamera.loading_wait_end) {

			end_fail = bombing.GetComponent<LevelEggCollider> ().end_fail;

			if (flag && !end_fail) {

				// The negated speed makes the same impulse math as the forward pedal push
				// leftward.
				playercar.GetComponent <Rigidbody2D> ().AddForce (new Vector2 (-speed_fwd * Time.deltaTime, 0), ForceMode2D.Impulse);
			}
		}
	}

	void OnMouseDown()
	{
		if (MovingCamera.loading_wait_end) {
			// A true CarGenerate.isTouchEnable blocks the press, while OnMouseUp always clears
			// flag.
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

	void OnMouseDrag()
	{
	}
}
