/*
 * Controls the in-level HUD and buttons. Update shows the start countdown from
 * MovingCamera.delay_end, hides it once loading_wait_end is set, and mutes the music while
 * soundPauseEnd is true. PauseButton freezes time and sets soundPauseEnd unless LevelEggCollider
 * reports end_fail, and PauseRemove and PauseHome undo both. The other buttons reload the current
 * scene, switch scenes, which for Shop and Home also shows an AdMob interstitial, or send an
 * Android share intent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

public class ReplayEgg : MonoBehaviour {

	int mm;

	int cc;

	string meter_score; 


	public static bool unity_video_ads1;
	UILabel score;

	UILabel coins;

	UILabel high_score;

	AudioSource audios;

    public GameObject count_down;

	public GameObject pic;

	UISprite go_pic;

	UILabel numbering;

	string subject = "Patlu Hill Racing King";
	string body = "https://play.google.com/store/apps/details?id=com.veldetec.patluhillracingking";

    public static bool soundPauseEnd;

	void Start () 
	{

		unity_video_ads1 = false;
        soundPauseEnd = false;

		PlayerPrefs.SetInt ("RESUME", 0);

		go_pic = pic.GetComponent<UISprite> ();

		numbering = count_down.GetComponent<UILabel> ();

		audios = GetComponent<AudioSource> ();

		if (PlayerPrefs.GetString ("sound") == "on") {
			audios.Play ();
		} 
	}

	void Update () 
	{

        // Mute only changes while the stored setting is "on". With sound off, the source was never
        // started in Start.
        if (PlayerPrefs.GetString("sound") == "on" && soundPauseEnd)
        {
            audios.mute = true;
        }

        if (PlayerPrefs.GetString("sound") == "on" && !soundPauseEnd)
        {
            audios.mute = false;
        }

		
		if (!MovingCamera.loading_wait_end) {
			// Counts down from 3.3. For example, at delay_end 0.5, seconds_left is 2.8, which
			// shows "3". Once seconds_left drops below 1, the int cast gives 0 and the label
			// shows "GO".
			float seconds_left = 3.3f - MovingCamera.delay_end;

			if ((int)seconds_left == 0) 
			{
				numbering.text = "GO";
			} 
			else 
			{
				// ToString("0") rounds, so a seconds_left of 1.6 shows "2".
				numbering.text = seconds_left.ToString ("0");
			}

			// InverseLerp with reversed bounds gives a fill of 1 at delay_end 0, 0.5 at 1.45, and
			// 0 from 2.9 on.
			go_pic.fillAmount = Mathf.InverseLerp (2.9f, 0f, MovingCamera.delay_end);

		}

        else
        {
            count_down.SetActive(false);

			pic.SetActive (false);
        }
        		
	}

	public void Replay()
	{
		PlayerPrefs.SetInt ("RESUME", 0);
		// Increments the retry counter before the same scene reloads.
		PlayerPrefs.SetInt ("end_second_fail", PlayerPrefs.GetInt ("end_second_fail") + 1);
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
	}	

	public void Shop()
	{
		// LoadScene takes effect after this frame, so the interstitial call below still runs.
		SceneManager.LoadScene (28);
		AdMobManager._AdMobInstance.showInterstitial ();
	}

	public void PlayMore()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}

	public void Home()
	{
		SceneManager.LoadScene (0);
		AdMobManager._AdMobInstance.showInterstitial ();
	}
    public void Share()
    {
        // Builds an Android ACTION_SEND plain-text intent with the subject and body and starts it
        // from Unity's current activity. It needs an Android player.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

	public void Back()
	{
		SceneManager.LoadScene (25);
	}

	public void WatchingVideoResumeGame()
	{
        GameObject.FindWithTag("respawn").GetComponent<TweenPosition>().PlayReverse();

		unity_video_ads1 = true;
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
	}

    public void Cross()
    {
        GameObject.FindWithTag("respawn").GetComponent<TweenPosition>().PlayReverse();
        GameObject.FindWithTag("end_failed_board").GetComponent<TweenPosition>().PlayForward();
    }

    public void WhereIM()
    {
        _GoogleService.ShowLeaderBoard("YOUR_LEADERBOARD_ID");
    }

    public void PauseButton()
    {
        // Pausing is refused once LevelEggCollider on the "bombing" object reports end_fail.
        if (!GameObject.FindWithTag("bombing").GetComponent<LevelEggCollider>().end_fail) 
        {
            // A timeScale of 0 stops FixedUpdate, so the pedal forces stop. deltaTime becomes 0,
            // so delay_end also stops growing.
            Time.timeScale = 0;
            soundPauseEnd = true;
            GameObject.Find("pauseWindow").GetComponent<TweenPosition>().PlayForward();
        }
    }

    public void PauseRemove()
    {
        Time.timeScale = 1;
        soundPauseEnd = false;
        GameObject.Find("pauseWindow").GetComponent<TweenPosition>().PlayReverse();
    }

    public void PauseHome()
    {
        soundPauseEnd = false;
        // Resetting timeScale after LoadScene still reaches the new scene, because the load
        // happens after this frame.
        SceneManager.LoadScene(0);
        Time.timeScale = 1;
    }
}
