/*
 * Runs the level HUD and the end-of-level flow. Before the start it animates the countdown from
 * LevelCameraMoving.delay. During play it keeps the timer, the distance label and the coin labels
 * current. When LevelCameraMoving.level_complete_tween or LevelEggCollider.level_failed_tween
 * turns true, it shows the matching board once, saves unlock progress and coins to PlayerPrefs,
 * and raises coining_invisible. The public methods are button handlers for replay, next level,
 * menus, sharing and pause. Its static flags are shared with the other level scripts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelDestroy : MonoBehaviour {

	/// <summary>
	/// Subject and body text for the Share intent.
	/// </summary>
	string subject = "Patlu Hill Racing King";
	string body = "https://play.google.com/store/apps/details?id=com.example.patluhillracingking"; 

	/// <summary>
	/// Set on every running frame after time_left has been assigned. LevelEggCollider waits for it,
	/// so it never reads the initial zero time_left as a timeout.
	/// </summary>
	public static bool _countDownStart;
	int meter;
	int cc;
	int complete_shown;
	string meter_score;
	//calculate distance for destroy level
	UILabel score;
	/// <summary>
	/// Counts play time only while the level has neither finished nor failed and time_left is not
	/// negative. time_left stays 0 on untimed levels, so those keep counting.
	/// </summary>
	public float elapsed_time;
	public float time_left;
	int player_pos;
	string sec;

	int count = 0;


	//for scene level cpmplete
	UILabel sec_val_complet;
	UILabel sec_val_failed;

	UILabel watch_time;

	UILabel lvl_coin;

	UILabel total_coin;
	UILabel lvl_cmplt_distance;

	public static bool soundPause;

	GameObject bomb;
	public GameObject lvl_distance_cover;

	AudioSource audios;

	UILabel lvl_distance_cover_label;

	public ParticleSystem cracker1;
	public ParticleSystem cracker2;



	//count down
	public GameObject count_down;
	public GameObject pic;
	UISprite go_pic;
	public UILabel numbering;
	public GameObject fact_container;
	public GameObject stamp;
	TweenScale stamp_scale;
	TweenPosition stamp_position;
	TweenPosition fact_tween;
	TweenRotation stamp_rotation;
	public static bool coining_invisible;
	int failed_shown;
	GameObject lvl_complete_board;
	GameObject lvl_failed_board;

	//for pop_up reward and others
	GameObject reward_pop;
	TweenPosition reward_tween;

	//pause button
	GameObject pauseButtonPosition;

	GameObject vehicle;

	//watch vedio for continue
	public static bool unity_video_ads;


	// Use this for initialization

	bool hide_no_ads = true;

	/// <summary>
	/// Caches the UI labels, tweens and boards found by tag or name. Each one must exist in the
	/// scene, or the GetComponent chains throw.
	/// </summary>
	void Start () {

		_countDownStart = false;
		vehicle = GameObject.FindWithTag ("playercar");

		GameObject.Find ("no_ads").SetActive (false);


		//for reward

		unity_video_ads = false;

		//for pause

		soundPause = false;

		//pop up reward

		reward_tween = GameObject.Find ("reward_msg").GetComponent<TweenPosition>();
		complete_shown = 0;


		go_pic = pic.GetComponent<UISprite> ();

		numbering = count_down.GetComponent<UILabel>();

		coining_invisible = false;



		print ("lll in start " + PlayerPrefs.GetInt ("complete_level"));

		// count down
		failed_shown = 0;
		go_pic = pic.GetComponent<UISprite> ();
		fact_tween = fact_container.GetComponent<TweenPosition> ();

		lvl_complete_board = GameObject.FindWithTag ("lvl_complete_board");
		lvl_failed_board = GameObject.FindWithTag ("lvl_failed_board");



		//game object

		stamp_scale = stamp.GetComponent<TweenScale> ();
		stamp_position = stamp.GetComponent<TweenPosition> ();
		stamp_rotation = stamp.GetComponent<TweenRotation> ();
		stamp.GetComponent<UISprite> ().enabled = false;



		//sound


		audios = GetComponent<AudioSource> ();

		// Starts the attached audio only when the sound setting is "on".
		if (audios.isPlaying == false) {
			if (PlayerPrefs.GetString ("sound") == "on") {
				audios.Play ();
			}
		}

		GameObject.FindWithTag ("lvl_failed_board");


		score = GameObject.FindWithTag ("lvl_distance").GetComponent<UILabel>();

		sec_val_complet = GameObject.FindWithTag ("lvl_complete_time").GetComponent<UILabel>();
		sec_val_failed = GameObject.FindWithTag ("lvl_time").GetComponent<UILabel>();
		watch_time = GameObject.FindWithTag ("watch_time").GetComponent<UILabel>();

		lvl_distance_cover_label = lvl_distance_cover.GetComponent<UILabel> ();

	}
	
	// Update is called once per frame
	void Update () {

		// hide_no_ads makes this run at most once. The null check is needed because
		// GameObject.Find skips inactive objects, and Start has already deactivated no_ads.
		if (Menu.is_noadd && hide_no_ads) {
			var _noads=GameObject.Find("no_ads");
			if(_noads!=null){
				_noads.SetActive(false);
			}	
			hide_no_ads=false;
		}

		if ((!LevelCameraMoving.loading_wait) && (count_down.activeInHierarchy)) {

			// Example: delay 0.5 gives 2.8, shown as "3". delay 2.4 gives 0.9, which the int cast
			// truncates to 0, so "GO" shows while ToString would still round up to "1".
			float seconds_left = 3.3f - LevelCameraMoving.delay;
				

			if ((int)seconds_left == 0) {
				numbering.text = "GO";
			} else {
				numbering.text = seconds_left.ToString ("0");
			}

			// Drains the countdown ring: delay 0 gives a full ring, 1.45 gives half, and 2.9 or
			// more gives empty, because InverseLerp clamps to 0..1.
			go_pic.fillAmount = Mathf.InverseLerp (2.9f, 0, LevelCameraMoving.delay);
		} else if (count_down.activeInHierarchy) {
			count_down.SetActive (false);
			pic.SetActive (false);
		}

		if (LevelCameraMoving.loading_wait == true) {

			if (GameObject.Find ("Main Camera").GetComponent<LevelCameraMoving> ().level_complete_tween == false && 
				GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider> ().level_failed_tween == false && (time_left >= 0)) {
				
				elapsed_time += Time.deltaTime;
			}

			// Timed levels show remaining seconds in time_left; untimed levels show elapsed seconds
			// and leave time_left unchanged. LevelEggCollider reads time_left and fails timed levels
			// when it reaches zero.
			if (PlayerPrefs.GetInt ("mode") == 1) {

				switch (PlayerPrefs.GetInt ("select_level")) {
				

				case 3:

					// Example: elapsed_time 5.4 gives time_left 12.6, which is displayed as "13".
					time_left = 18 - elapsed_time;

					watch_time.text = "" + time_left.ToString("0");

					break;

				case 5:

					time_left = 35 - elapsed_time;

					watch_time.text = "" + time_left.ToString("0");

					break;

				case 8:

					time_left = 70 - elapsed_time;

					watch_time.text = "" + time_left.ToString("0");

					break;

				case 10:

					time_left = 120 - elapsed_time;

					watch_time.text = "" + time_left.ToString("0");

					break;

				case 12:

					time_left = 40 - elapsed_time;

					watch_time.text = "" + time_left.ToString("0");

					break;

				case 15:

					time_left = 45 - elapsed_time;

					watch_time.text = "" + time_left.ToString("0");

					break;

				case 18:

					time_left = 45 - elapsed_time;

					watch_time.text = "" + time_left.ToString("0");

					break;

				case 19:

					time_left = 35 - elapsed_time;

					watch_time.text = "" + time_left.ToString("0");

					break;
				case 22:

					time_left = 40 - elapsed_time;

					watch_time.text = "" + time_left.ToString("0");

					break;


				// Levels without a limit show elapsed seconds.
				default:

					watch_time.text = "" + elapsed_time.ToString("0");

					break;
				}
			}


			if (PlayerPrefs.GetInt ("mode") == 2) {
				

				switch (PlayerPrefs.GetInt ("select_level")) {

				case 1:

					time_left = 65 - elapsed_time;

					watch_time.text = "" + time_left.ToString("0");

					break;

				case 5:

					time_left = 120 - elapsed_time;

					watch_time.text = "" + time_left.ToString("0");

					break;

				case 9:

					time_left = 70 - elapsed_time;

					watch_time.text = "" + time_left.ToString("0");

					break;

				case 11:

					time_left = 165 - elapsed_time;

					watch_time.text = "" + time_left.ToString("0");

					break;
				
				
				default:

					watch_time.text = "" + elapsed_time.ToString("0");

					break;
				}
			}





			_countDownStart = true;

			// Distance is integer-divided by 5: x = 127.8 truncates to 127, giving 25 m; x = -12
			// gives |-2| = 2 m.
			player_pos = (int)GameObject.FindWithTag ("playercar").transform.localPosition.x;
			meter = Mathf.Abs(player_pos / 5);

			score.text = "" + meter + "m";
			lvl_distance_cover_label.text = "" + meter + "m";

			total_coin = GameObject.FindWithTag ("lvl_complete_total_coin").GetComponent<UILabel> ();
			total_coin.text = "" + PlayerPrefs.GetInt ("total_coin");


			//for level complete
			if ((Camera.main.GetComponent<LevelCameraMoving> ().level_complete_tween == true) && (complete_shown == 0)) {

				cracker1.Play ();
				cracker2.Play ();


				GameObject.FindWithTag ("blacky").GetComponent<TweenAlpha> ().PlayForward ();
				
				lvl_coin =GameObject.FindWithTag ("lvl_complete_coin").GetComponent<UILabel> ();
				// The earned coin count is copied as text from the in-level collect_L_coin label.
				lvl_coin.text = "" + GameObject.Find("collect_L_coin").GetComponent<UILabel> ().text;

				lvl_cmplt_distance =  GameObject.FindWithTag ("lvl_complete_distance").GetComponent<UILabel>();
				lvl_cmplt_distance.text = "" + meter + "m";
				
				
				int complete_level_int = SceneManager.GetActiveScene ().buildIndex + 1;

				// Unlocks and pays only on the first clear. Example: build index 5 with
				// complete_level 5 sets it to 6 and adds 10 coins; replaying with complete_level 6
				// changes nothing.
				if ((PlayerPrefs.GetInt ("mode") == 1) && 
					(PlayerPrefs.GetInt("complete_level") < complete_level_int) && 
					(PlayerPrefs.GetInt("complete_level") <= 24))
				{

					PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") + 10);

					PlayerPrefs.SetInt ("complete_level", complete_level_int);

				}

				// Expert mode tracks progress by select_level rather than build index, and caps
				// progress at 12.
				if ((PlayerPrefs.GetInt ("mode") == 2) && 
					(PlayerPrefs.GetInt("complete_Expert_level") < (PlayerPrefs.GetInt("select_level")+1 )) && 
					(PlayerPrefs.GetInt("complete_Expert_level") <= 12)) 
				{

					PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") + 10);


					PlayerPrefs.SetInt ("complete_Expert_level", PlayerPrefs.GetInt("select_level")+1);
				}


				sec_val_complet.text = "" + elapsed_time.ToString ("0") + "sec";


				lvl_complete_board.GetComponent<TweenPosition>().PlayForward();


				// Stops LevelCoinGenerator from spawning further coins.
				coining_invisible = true;
				
				// Static bodies freeze the car and the bombing object where they are behind the
				// board.
				vehicle.GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Static;
				
				GameObject.FindWithTag ("bombing").GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Static;
				
				complete_shown = 1;

			}



			total_coin = GameObject.FindWithTag ("total_coins").GetComponent<UILabel> ();
			total_coin.text = "" + PlayerPrefs.GetInt ("total_coin");

			//for level failed
			if ((GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider> ().level_failed_tween == true) && (failed_shown == 0)) {
				NiddleStop ();
				print ("ddddddddddddddddddddddddddddddd=======" + failed_shown);
				GameObject.FindWithTag ("blacky").GetComponent<TweenAlpha> ().PlayForward ();
				
				sec_val_failed.text = "" + elapsed_time.ToString ("0") + "sec";
				lvl_coin = GameObject.FindWithTag ("lvl_coins").GetComponent<UILabel> ();
				lvl_coin.text = "0";

				lvl_failed_board.GetComponent<TweenPosition>().PlayForward();


				coining_invisible = true;
				failed_shown = 1;

				// second_fail is counted up in Replay; at 1 an interstitial is shown and it resets to -1,
				// so two more failed replays are needed before the next time.
				if (PlayerPrefs.GetInt ("second_fail") == 1) {
					
					AdMobManager._AdMobInstance.showInterstitial ();
					PlayerPrefs.SetInt ("second_fail", -1);
				}

			}



		}
        
	}




	/// <summary>
	/// Increments second_fail only when replaying from the failed state, then reloads the current
	/// scene from scratch.
	/// </summary>
	public void Replay(){

		AdMobManager._AdMobInstance.showInterstitial ();

		UnityAds20.reward_popup = false;
		reward_tween.PlayReverse ();

		if (GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider> ().level_failed_tween) {

			PlayerPrefs.SetInt ("second_fail", PlayerPrefs.GetInt ("second_fail") + 1);

		}

		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
	}
		

	public void Shop(){

		// LoadScene completes on the next frame, so the ad call after it still runs in this one.
		SceneManager.LoadScene(28);

		AdMobManager._AdMobInstance.showInterstitial ();


	}
	public void PlayMore(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");

	}

	public void Home(){
		SceneManager.LoadScene (0);


		AdMobManager._AdMobInstance.showInterstitial ();

	}

	/// <summary>
	/// Builds an Android ACTION_SEND plain-text intent and starts it from Unity's current activity.
	/// It goes through the Android Java bridge, so it needs the Android player.
	/// </summary>
	public void Share(){

		reward_tween.PlayReverse ();

		
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent"); 
		
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent"); 
		
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND")); 
		
		intentObject.Call<AndroidJavaObject>("setType", "text/plain"); 
		
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);


		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity= unity.GetStatic<AndroidJavaObject>("currentActivity");
		
		currentActivity.Call("startActivity", intentObject);


	}

	public void NextLevel(){

		UnityAds20.reward_popup = false;

		if (PlayerPrefs.GetInt ("mode") == 1) {

			// In mode 1, select_level is stored as the build index, so level numbers and scene
			// indices match.
			int nextlvl = SceneManager.GetActiveScene().buildIndex + 1;

			PlayerPrefs.SetInt ("select_level", nextlvl);


			SceneManager.LoadScene (nextlvl);

		}

		if (PlayerPrefs.GetInt ("mode") == 2) {

				
			// Example: select_level 12 gives 13, which is not below 13, so scene 30 loads instead
			// of the next level.
			int nextlvl = PlayerPrefs.GetInt ("select_level") + 1;

			print (nextlvl);

			if (nextlvl < 13) {

					
				PlayerPrefs.SetInt ("select_level", nextlvl);

				SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex + 1);

			} else {
				SceneManager.LoadScene (30);
			}


		}

		AdMobManager._AdMobInstance.showInterstitial ();

	}

	public void Back(){

		SceneManager.LoadScene(23);

	}

	public void StampTweens()
	{
	
	}

	public void WatchVideo(){

		reward_tween.PlayReverse();

		unity_video_ads = true;
	}

	public void NoAds(){

		reward_tween.PlayReverse();
	}

	public void CarIndicate(){

		GameObject.Find ("car_indication").GetComponent<TweenPosition> ().PlayReverse ();
	}

	/// <summary>
	/// Pausing is refused once the level has ended. timeScale 0 also freezes elapsed_time, because
	/// Time.deltaTime becomes 0. soundPause stops LevelFwd from starting its engine sound.
	/// </summary>
	public void PauseButton(){

		if ((!GameObject.FindWithTag ("bombing").GetComponent<LevelEggCollider> ().level_failed_tween) &&
			(!Camera.main.GetComponent<LevelCameraMoving> ().level_complete_tween)) {

			soundPause = true;

			Time.timeScale = 0f;

			GameObject.Find ("pauseWindow").GetComponent<TweenPosition> ().PlayForward ();

		}
	}

	public void PauseRemove(){

		Time.timeScale = 1f;
		soundPause = false;

		GameObject.Find ("pauseWindow").GetComponent<TweenPosition> ().PlayReverse ();
	}

	/// <summary>
	/// Time.timeScale is global and survives scene loads, so it must be reset here or the menu
	/// would stay frozen.
	/// </summary>
	public void PauseHome(){

		SceneManager.LoadScene (0);
		soundPause = false;

		Time.timeScale = 1f;

	}

	/// <summary>
	/// Disables the needle's rotation tween so the gauge stops when the level fails.
	/// </summary>
	public void NiddleStop()
	{
		GameObject.Find ("niddle_rotation").GetComponent<TweenRotation> ().enabled = false;		

	}
} // class
