/*
 * Drives the level camera and the level-end state. Start resets the static flags and counters for
 * the new scene and computes destination_pos. Update mutes the music to follow
 * LevelDestroy.soundPause and shows a pending reward popup. It adds the collected coins once at
 * completion, then follows the car and decides completion according to mode and select_level.
 * LevelBwd and CollectCoin read and write the statics declared here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelCameraMoving : MonoBehaviour 
{
	GameObject player,bom;

	Vector3 vec;
	public static bool is_level_complete;
	float destination_pos,huddle_pos,destination_size,destination_x,huddle_size,huddle_x;

	public bool level_complete_tween;
  	int coins_added;
	bool moving_camera;
	public static bool loading_wait;
	public static float delay;
	AudioSource audios;
	public static int count_coin;
	GameObject reward_pop;
	TweenPosition reward_tween;
	UILabel reward_msg_value;

	// Use this for initialization
	void Start () 
	{
		reward_tween = GameObject.Find("reward_msg").GetComponent<TweenPosition>();
		reward_msg_value = GameObject.Find("reward_msg").GetComponent<UILabel>();

		is_level_complete = false;
		count_coin = 0;
		delay = 0;
		loading_wait = false;
		audios = GetComponent<AudioSource> ();
		if (PlayerPrefs.GetString ("sound") == "on") 
		{
			audios.Play ();
		}
		destination_size = GameObject.Find("destination").GetComponent<BoxCollider2D>().bounds.size.x;
		destination_x = GameObject.Find ("destination").transform.localPosition.x;

		huddle_x = GameObject.Find ("huddels").transform.localPosition.x;
		huddle_size = GameObject.Find("huddels").GetComponent<BoxCollider2D>().bounds.size.x;
		
		vec = transform.localPosition;
		
		// destination_pos is the destination's x minus its collider width; for example, x 100 and
		// width 4 give 96.
		destination_pos = destination_x -destination_size;
		huddle_pos = huddle_x + huddle_size;

		player = GameObject.FindWithTag ("playercar");


	}
	
	// Update is called once per frame
	void Update () 
	{
		// Muting follows soundPause only when sound is on; with sound off the music is never
		// started.
		if (PlayerPrefs.GetString ("sound") == "on" && LevelDestroy.soundPause) 
		{
			audios.mute = true;
		}
		if (PlayerPrefs.GetString ("sound") == "on" && !LevelDestroy.soundPause) 
		{
			audios.mute = false;
		}


		if(UnityAds20.reward_popup == true)
		{
			reward_msg_value.text = "you won "+ UnityAds20.reward_value +" "+"samosa";
			reward_tween.PlayForward ();
			// The flag is cleared after one tween, so each reward set by UnityAds20 shows the
			// popup once.
			UnityAds20.reward_popup = false;
		}

		// level_complete_tween stays true across frames, so coins_added makes sure count_coin is
		// added only once. Scene 26 is skipped because CollectCoin already writes total_coin
		// there.
		if (SceneManager.GetActiveScene ().buildIndex != 26 && level_complete_tween && coins_added == 0)
		{
			PlayerPrefs.SetInt ("total_coin",PlayerPrefs.GetInt ("total_coin") + count_coin);

			coins_added=1;

		}
		delay += Time.deltaTime;

		// delay is never reset, so loading_wait stays true after the first three seconds, and
		// LevelBwd ignores presses until then.
		if (delay > 3) 
		{
			loading_wait = true;
		}
			
		if (PlayerPrefs.GetInt ("mode") == 1) 
		{
			switch (PlayerPrefs.GetInt ("select_level")) 
			{
			// These levels run leftward. The camera follows while it is right of destination_pos,
			// and completion comes when the car's x reaches destination_pos rather than from the
			// destination trigger.
			case 4:
			case 6:
			case 9:

			case 20:
			case 23:
			case 24:
			case 14:
				{

					if (destination_pos < transform.localPosition.x) 
					{
						vec.x = GameObject.FindWithTag ("playercar").transform.localPosition.x;
						vec.x = vec.x + 1;
						// The target is the car's x + 1, with y and z kept from Start. MoveTowards
						// moves at most 3 per frame, so a camera at 10 with a target at 4 moves to
						// 7.
						this.transform.localPosition = Vector3.MoveTowards (this.transform.localPosition, vec, 3f);

					}

					if (GameObject.FindWithTag ("playercar").transform.localPosition.x <= destination_pos) 
					{
						moving_camera = true;
						// Completion is set only if the bomb's fail tween has not started, and
						// nothing here clears it once it is set.
						if (!GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider> ().level_failed_tween) 
						{
							level_complete_tween = true;
						}
					}
				}
				break;


			// Other levels run rightward. The camera follows while it is left of destination_pos,
			// and completion waits for is_level_complete, which CollectCoin sets at the
			// destination trigger.
			default:
				{

					if (destination_pos > this.transform.localPosition.x) 
					{
						vec.x = GameObject.FindWithTag ("playercar").transform.localPosition.x;
						vec.x = vec.x + 1;
						this.transform.localPosition = Vector3.MoveTowards (this.transform.localPosition, vec, 3f);

					}

					if (is_level_complete) 
					{

						moving_camera = true;

						if (!GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider> ().level_failed_tween) 
						{
							level_complete_tween = true;
						}
					}

				}
				break;
			}
		}
			
		else if (PlayerPrefs.GetInt ("mode") == 2) 
		{
			// In mode 2, levels 2, 3, 7 and 10 use the leftward rule; all others follow the
			// trigger-based default.
			switch (PlayerPrefs.GetInt ("select_level")) 
			{
				case 2:
				case 3:
				case 7:
				case 10:
				{

					if (destination_pos < transform.localPosition.x) 
					{
						vec.x = GameObject.FindWithTag ("playercar").transform.localPosition.x;
						vec.x = vec.x + 1;
						this.transform.localPosition = Vector3.MoveTowards (this.transform.localPosition, vec, 3f);

					}

					if (GameObject.FindWithTag ("playercar").transform.localPosition.x <= destination_pos) 
					{
						moving_camera = true;
						if (!GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider> ().level_failed_tween) 
						{
							level_complete_tween = true;
						}
					}
				}
				break;
				default:
				{

					if (destination_pos > this.transform.localPosition.x) 
					{
						vec.x = GameObject.FindWithTag ("playercar").transform.localPosition.x;
						vec.x = vec.x + 1;
						this.transform.localPosition = Vector3.MoveTowards (this.transform.localPosition, vec, 3f);

					}

					if (is_level_complete) 
					{

						moving_camera = true;

						if (!GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider> ().level_failed_tween) 
						{
							level_complete_tween = true;
						}
					}

				}
				break;
			}
		}
	}

}
