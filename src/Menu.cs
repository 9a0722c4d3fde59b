/*
 * Runs the main menu. It applies the saved sound setting to the music and the sound button's
 * sprite, and it gates navigation behind an exit panel. Escape slides that panel in and sets
 * container_ex. While container_ex is set, Play, Sound, More, PrivacyPolicy and Shop do nothing.
 * No clears the flag and slides the panel back, and Yes quits. The static is_noadd flag comes from
 * the "no_add" preference or is set later by other code, and once it is true the no-ads button is
 * hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour {

	bool again_play;

	bool sound_play;

	GameObject Sound_off;

	bool all_dis = false;

	bool container_ex;

	AudioSource audios;

	public static bool is_noadd;

	public GameObject NO_ADD_BUTTON;

	bool hide_no_ads;

	void Start () 
	{
		NO_ADD_BUTTON.SetActive (false);

		// The static is reset on every Start, so a value left over from an earlier scene is
		// replaced by the stored flag.
		is_noadd = false;
		hide_no_ads = true;
		if (PlayerPrefs.GetInt ("no_add") == 1) {
			is_noadd = true;
			GameObject.Find ("no_ads").SetActive (false);
		}

		audios = GetComponent<AudioSource> ();

		// An empty string means the preference was never written, so the first launch saves "on"
		// and starts the music.
		if (PlayerPrefs.GetString ("sound") == "") 
		{
			PlayerPrefs.SetString ("sound", "on");
			audios.Play ();
		}

		print (PlayerPrefs.GetString ("sound"));

		if (PlayerPrefs.GetString ("sound") == "on") 			
		{
			GameObject.FindWithTag ("sound_option").GetComponent<UISprite> ().spriteName = "sound_on";

			GameObject.FindWithTag ("sound_option").GetComponent<UIButton> ().tweenTarget = Sound_off;
			audios.Play ();
		}

		if (PlayerPrefs.GetString ("sound") == "off") 
		{
			GameObject.FindWithTag ("sound_option").GetComponent<UISprite> ().spriteName = "sound_off";

			GameObject.FindWithTag ("sound_option").GetComponent<UIButton> ().tweenTarget = Sound_off;
			audios.Pause ();
		}

	}

	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			GameObject.FindWithTag ("exit_container").GetComponent<TweenPosition> ().PlayForward ();
			container_ex = true;
		}

		// is_noadd is static and may be set after Start. This hides the "no_ads" button once, and
		// hide_no_ads stops repeated lookups.
		if (is_noadd && hide_no_ads) {
			GameObject _noads = GameObject.Find ("no_ads");

			if (_noads != null) {
				_noads.SetActive (false);
			}

			hide_no_ads = false;
		}
			
	}

	public void Play()
	{
		if (!container_ex) 
		{
			SceneManager.LoadScene (25);
		}
	}

	public void Sound()
	{
		if (!container_ex) 
		{
			// Sound turns on only when the stored value is "off" and sound_play is false. Every
			// other case, including a stored "on", writes "off", pauses the music and shows the
			// off sprite.
			if (PlayerPrefs.GetString ("sound") == "off" && !sound_play) 			
			{
				PlayerPrefs.SetString ("sound", "on");
				audios.Play ();
				GameObject.FindWithTag ("sound_option").GetComponent<UISprite> ().spriteName = "sound_on";
				GameObject.FindWithTag ("sound_option").GetComponent<UIButton> ().normalSprite = "sound_on";
				sound_play = true;
			} 
			else 
			{
				PlayerPrefs.SetString ("sound", "off");
				audios.Pause ();
				GameObject.FindWithTag ("sound_option").GetComponent<UISprite> ().spriteName = "sound_off";
				GameObject.FindWithTag ("sound_option").GetComponent<UIButton> ().normalSprite = "sound_off";
				sound_play = false;
			}
		}
	}

	public void AboutUs()
	{
	}

	public void More()
	{
		if (!container_ex) {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
		}
	}

	public void No()
	{
		container_ex = false;
		GameObject.FindWithTag ("exit_container").GetComponent<TweenPosition> ().PlayReverse ();
	}

	public void RateIt()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id="+Application.bundleIdentifier);
	}

	public void PrivacyPolicy()
	{
		if (!container_ex) {
			Application.OpenURL ("https://sample-studio.example/privacy-policy/");
		}
	}

	public void Yes()
	{
		Application.Quit ();
	}

	public void WhereIM()
	{
		_GoogleService.ShowLeaderBoard ("YOUR_LEADERBOARD_ID");
	}

	public void Shop()
	{
		if (!container_ex) {
			SceneManager.LoadScene (28);
		}
	}


	public void NoAds()
	{
		
	}

	/// <summary>
	/// Adds 100 to the saved total_coin and overwrites complete_level with 24, the value LevelSound
	/// compares against 12.
	/// </summary>
	public void Getting()
	{
		PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") + 100);
		PlayerPrefs.SetInt ("complete_level", 24); 
	}

}
