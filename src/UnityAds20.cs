using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded videos. A level's or the shop's request pays reward_value coins and raises
/// reward_popup for LevelCameraMoving; the endless run's request sets RESUME, so the reloaded run
/// goes on where it ended.
/// </summary>
public class UnityAds20 : MonoBehaviour {

	public static bool reward_popup;
	public static int reward_value;

	void Update ()
	{
		if (LevelDestroy.unity_video_ads || Shop._shopVideo) 
		{
			LevelDestroy.unity_video_ads = false;
			Shop._shopVideo = false;
			Advertisement.Show ("rewardedVideo", new ShowOptions { resultCallback = HandleReward });
		}

		if (ReplayEgg.unity_video_ads1) 
		{
			ReplayEgg.unity_video_ads1 = false;
			Advertisement.Show ("rewardedVideo", new ShowOptions { resultCallback = HandleResume });
		}
	}

	void HandleReward (ShowResult result)
	{
		if (result == ShowResult.Finished) 
		{
			reward_value = 10;
			PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") + reward_value);
			reward_popup = true;
		}
	}

	void HandleResume (ShowResult result)
	{
		if (result == ShowResult.Finished) 
		{
			PlayerPrefs.SetInt ("RESUME", 1);
		}
	}
}
