/*
 * Pushes the playercar left for as long as this object is held, with OnMouseDown setting flag and
 * OnMouseUp clearing it. FixedUpdate applies the force only after LevelCameraMoving.loading_wait
 * is true and while neither the fail tween nor the complete tween is running. A press plays the
 * sound once if it is not already playing, sound is on and LevelDestroy.soundPause is off.
 */
using UnityEngine;

public class LevelBwd : MonoBehaviour 
{
	public GameObject bwd;
	public float speed_bwd;
	bool flag;
	GameObject bom;
	AudioSource audios;
	int level_no,player_no;
	GameObject troly, playercar;
	RaycastHit hit;

	// Use this for initialization
	void Start () 
	{
		// This runs before the first FixedUpdate, so for select_car 4 the force is 500 whatever
		// the inspector value was.
		if(PlayerPrefs.GetInt ("select_car") == 4)
		{
			speed_bwd = 500;
		}
		bom = GameObject.FindWithTag ("bombing");
		audios = GetComponent <AudioSource>();
		level_no = PlayerPrefs.GetInt ("select_level");
		// Awake runs before any Start, so CarGenerate has already set car_no and created the
		// playercar and bomb found here.
		player_no = GameObject.Find ("carGenerate").GetComponent<CarGenerate> ().car_no;
		troly = GameObject.FindWithTag ("troly");
		playercar = GameObject.FindWithTag ("playercar");

	}

	void FixedUpdate()
	{
		if (LevelCameraMoving.loading_wait && flag && !bom.GetComponent<LevelEggCollider> ().level_failed_tween && !Camera.main.GetComponent<LevelCameraMoving> ().level_complete_tween) 
		{
			playercar.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-speed_bwd*Time.deltaTime, 0), ForceMode2D.Force);

		}
	}
	void OnMouseDown()
	{
		if (LevelCameraMoving.loading_wait)
		{
			flag = true;

			if (!audios.isPlaying && !Camera.main.GetComponent<LevelCameraMoving>().level_complete_tween && !LevelDestroy.soundPause && !GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider> ().level_failed_tween) 
			{
				if (flag && PlayerPrefs.GetString ("sound") == "on")
					audios.Play ();

			}
		}
	}
	void OnMouseUp()
	{
		flag = false;

	}


}
