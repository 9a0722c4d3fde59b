/*
 * Static wrappers over Unity's Social API and the Google Play Games plugin. Each call's callback
 * writes a status string into a static field, which vGPGS_LoginScript.OnGUI shows when debugging
 * is on. DebugRefresh resets all four fields to "Not Used".
 */
using UnityEngine;

public class _GoogleService : MonoBehaviour {
	public static string _scoreSubmit = "Not Used";
	public static string _unlockAch = "Not Used";
	public static string _showlockedAch = "Not Used";
	public static string _incAch = "Not Used";

	public static void SubmitScore(int Score, string LeaderBoardID)
	{
		Social.ReportScore(Score,LeaderBoardID, delegate(bool success){
			if (success) {
				_scoreSubmit = "Score Submit Successful " +Score;
			}
			else
			{
				_scoreSubmit = "Score Submit UnSuccessful :ERROR:";
				
			}
			
		});

				
	}
	public static void UnlockAchievement(string AchievementID)
	{
		
		// Reporting 100 percent progress unlocks the achievement.
		Social.ReportProgress(AchievementID, 100.0f, delegate(bool success){
			if(success){
				_unlockAch = "Achievement UnLock Successful";
			}
			else{
				_unlockAch = "Achievement UnLock UnSuccessful";
			}
		});
		
	}
	public static void ShowLockedAchievement(string AchievementID)
	{

		// Reports zero progress, which in the Play Games plugin reveals a hidden achievement
		// without unlocking it.
		Social.ReportProgress(AchievementID, 00.0f, delegate(bool success){
			if(success){
				_showlockedAch = "Show Locked Achievement Successful";
			}
			else{
				_showlockedAch = "Show Locked Achievement UnSuccessful";
				
			}
		});
	}
	

	public static void IncrementalAchievement(int steps, string AchievementID)
	{
		// Adds steps to an incremental achievement, so repeated calls accumulate.
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement (AchievementID, steps, delegate(bool success){
			if(success){
				_incAch = "Incremental Achievement Successful. Steps: "+steps;

			}
			else{
				_incAch = "Incremental Achievement UnSuccessful :ERROR:";

			}
		});
	}
	public static void ShowLeaderBoard(string LeaderBoardID)
	{

		GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI (LeaderBoardID);

	}
	public static void ShowAchievement()
	{
		Social.ShowAchievementsUI();
	}
	
	public static bool isConnected()
	{
		
		// Stays false until the login callback in vGPGS_LoginScript reports success.
		return vGPGS_LoginScript.isConnected;
	}
	public static void DebugRefresh()
	{
		_scoreSubmit = "Not Used";
		_unlockAch = "Not Used";
		_showlockedAch = "Not Used";
		_incAch = "Not Used";
	}
}
