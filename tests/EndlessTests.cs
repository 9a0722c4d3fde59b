/*
 * Drives the Endless scene through the Play host and checks its countdown, pedals, road markers,
 * coins, crash, saved best distance, end and pause buttons, and video continue. Each test starts
 * fresh at the menu through Endless or Driven, then sends more lines with Play.Then in the same
 * run. State such as PlayerPrefs and Time.timeScale therefore carries from step to step within a
 * test.
 */
using UnityEngine;
using Xunit;

public class EndlessTests
{
	/// <summary>
	/// Makes the egg hit the endless road, which these tests use as the crash that ends a run; an
	/// egg hitting path1 is checked as a separate ending.
	/// </summary>
	const string Crash = "hit egg(Clone) endless_path";

	static Transform Car {
		get { return GameObject.FindWithTag ("playercar").transform; }
	}

	/// <summary>
	/// Opens the menu and picks Endless, then returns only what the given lines printed, since
	/// Play.Then returns text counted from its own start.
	/// </summary>
	static string Endless (params string[] lines)
	{
		Play.Lines ("click Menu Play", "frames 1", "click Selection Endless", "frames 1");
		return Play.Then (lines);
	}

	/// <summary>
	/// The run with its countdown waited out, the car on the road and driven a second.
	/// </summary>
	static void Driven ()
	{
		// The road hit comes before the pedal because, as the countdown test shows, the car stays
		// at x 0 until it has touched endless_path.
		Endless ("frames 155", "hit playercar endless_path", "press run", "frames 50", "release run");
	}

	[Fact]
	public void PedalsWaitForTheCountdownAndTheRoad ()
	{
		// The pedal is pressed during the countdown: after 100 frames the countdown still shows
		// "1", and once it is gone the car is still at x 0 because it has not touched the road.
		Endless ("frames 10", "press run", "frames 100");
		Assert.Equal ("1", Play.Text ("count_down"));
		Play.Then ("frames 50", "press run", "frames 10");
		Assert.Null (GameObject.Find ("count_down"));
		Assert.Equal (0f, Car.position.x);
		Play.Then ("hit playercar endless_path", "press run", "frames 50", "release run", "frames 5");
		Assert.True (Car.position.x > 20f);
		Assert.True (Play.Get<AudioSource> ("run").isPlaying);
		// The meter label is the camera's local x cast to int and divided by 5, e.g. x 23.7 gives
		// 23 / 5 = 4, so "4m"; on a fresh start the high label shows "0m".
		Assert.Equal ((int)Camera.main.transform.localPosition.x / 5 + "m", Play.Text ("endless_meter"));
		Assert.Equal ("0m", Play.Text ("endless_high"));
		float v = Play.Get<Rigidbody2D> ("playercar").velocity.x;
		// Ten frames of back pedal lower the x velocity by exactly 10, compared to 3 decimal
		// places.
		Play.Then ("press back", "frames 10");
		Assert.Equal (v - 10f, Play.Get<Rigidbody2D> ("playercar").velocity.x, 3);
	}

	[Fact]
	public void MarkersLeapfrogTheRoadAndSetOneHurdle ()
	{
		// Entering path2_mark twice leaves path1 at 80 and only one hurdle clone, so a repeated
		// entry of the same marker neither moves the road again nor sets a second hurdle.
		Endless ("frames 2", "enter playercar path2_mark", "enter playercar path2_mark");
		Assert.Equal (80f, GameObject.Find ("path1").transform.position.x);
		Assert.Single (Engine.objects, o => o.name == "huddles(Clone)");
		// Driving into the hurdle removes it within a frame; the path1 marker then puts path2 at
		// 120, 40 past path1.
		Play.Then ("enter playercar huddles(Clone)", "frames 1");
		Assert.Null (GameObject.Find ("huddles(Clone)"));
		Play.Then ("enter playercar path1_mark");
		Assert.Equal (120f, GameObject.Find ("path2").transform.position.x);
	}

	[Fact]
	public void CoinsComeAheadWhenTheLastIsGoneAndAddToTheTotal ()
	{
		Endless ("frames 2");
		// The first coin sits at x 16. Hitting it adds 1 to both the saved total and the label,
		// and a new coin clone is found right after; a crash clears coins within 2 frames.
		Assert.Equal (16f, GameObject.Find ("coin(Clone)").transform.position.x);
		Play.Then ("hit playercar coin(Clone)", "frames 4");
		Assert.Equal (1, PlayerPrefs.GetInt ("total_coin"));
		Assert.Equal ("1", Play.Text ("endless_coin"));
		Assert.NotNull (GameObject.Find ("coin(Clone)"));
		Play.Then (Crash, "frames 2");
		Assert.Null (GameObject.Find ("coin(Clone)"));
	}

	[Fact]
	public void CrashEndsTheRunOnceAndKeepsOnlyABetterBest ()
	{
		Driven ();
		// The meter is read before the crash. player_position is saved at the crash itself, while
		// distance and the score status appear one frame later.
		int meter = Camera.main.GetComponent<ApplyingForce> ().meter;
		Play.Then (Crash);
		Assert.Equal (Car.localPosition.x, PlayerPrefs.GetFloat ("player_position"));
		Play.Then ("frames 1");
		Assert.True (meter > 0);
		Assert.Equal (meter, PlayerPrefs.GetInt ("distance"));
		// The score status carries the meter, and the best label, the respawn tween and end_fail
		// show the end screen.
		Assert.Equal ("Score Submit Successful " + meter, _GoogleService._scoreSubmit);
		Assert.Equal (meter + "m", Play.Text ("end_best_dis"));
		Assert.Equal ("forward", Play.Get<TweenPosition> ("respawn").played);
		Assert.True (Play.Get<LevelEggCollider> ("bombing").end_fail);
		// After the run has ended, pedal input and the pause button leave Time.timeScale at 1.
		Play.Then ("press run", "frames 10", "click \"UI Root\" PauseButton");
		Assert.Equal (1f, Time.timeScale);

		// Resets the service status to "Not Used", so the absence of a later submission can be
		// seen.
		_GoogleService.DebugRefresh ();
		// A replay followed by an immediate crash scores 0m: end_second_fail becomes 1, the saved
		// distance keeps the earlier, larger meter, and no score is submitted.
		Play.Then ("click \"UI Root\" Replay", "frames 200", Crash, "frames 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("end_second_fail"));
		Assert.Equal (meter, PlayerPrefs.GetInt ("distance"));
		Assert.Equal ("0m", Play.Text ("end_dis"));
		Assert.Equal ("Not Used", _GoogleService._scoreSubmit);
		// Cross reverses the respawn tween and brings in end_failed_board.
		Play.Then ("click \"UI Root\" Cross");
		Assert.Equal ("reverse", Play.Get<TweenPosition> ("respawn").played);
		Assert.Equal ("forward", Play.Get<TweenPosition> ("end_failed_board").played);
	}

	[Fact]
	public void EndButtonsGoWhereTheySay ()
	{
		// said collects the output of the fresh start and of later lines, for the URL, share,
		// leaderboard and ad checks.
		string said = Endless ("frames 5", "click \"UI Root\" PauseButton", "frames 10");
		// Pause sets timeScale to 0 and mutes the UI Root audio; PauseRemove unmutes it.
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Play.Get<AudioSource> ("UI Root").mute);
		Play.Then ("click \"UI Root\" PauseRemove", "frames 1");
		Assert.False (Play.Get<AudioSource> ("UI Root").mute);
		// Of these clicks only Shop changes scene, to 28, the same scene the menu's Shop button
		// loads; an interstitial ad line is also printed.
		said += Play.Then ("click \"UI Root\" PlayMore", "click \"UI Root\" Share", "click \"UI Root\" WhereIM", "click \"UI Root\" Shop", "frames 1");
		Assert.Contains ("open URL https://play.google.com/store/apps/developer?id=Sample+Studio", said);
		Assert.Contains ("share: Patlu Hill Racing King | https://play.google.com/store/apps/details?id=com.veldetec.patluhillracingking", said);
		Assert.Contains ("leaderboard YOUR_LEADERBOARD_ID", said);
		Assert.Contains ("interstitial ad", said);
		Assert.Equal (28, Play.Scene);
		// PauseHome loads the menu scene 0 and restores timeScale to 1; Home loads 0, and Back
		// loads 25, the scene the menu's Play button loads.
		Endless ("click \"UI Root\" PauseButton", "click \"UI Root\" PauseHome", "frames 1");
		Assert.Equal (0, Play.Scene);
		Assert.Equal (1f, Time.timeScale);
		Endless ("click \"UI Root\" Home", "frames 1");
		Assert.Equal (0, Play.Scene);
		Endless ("click \"UI Root\" Back", "frames 1");
		Assert.Equal (25, Play.Scene);
	}

	[Fact]
	public void WatchedVideoContinuesTheRunWhereItEnded ()
	{
		Driven ();
		// The crash comes after the path2 marker, so the moved road (path1 at 80) can be checked
		// after the continue.
		Play.Then ("enter playercar path2_mark", Crash, "frames 1");
		float x = PlayerPrefs.GetFloat ("player_position");
		// The video continue reloads scene 26 and puts the car at the saved x with the bombing
		// object 0.5 behind it. The car stays kinematic at first and is released within 100 frames
		// with a solid back tyre collider, and RESUME is cleared to 0.
		Assert.Contains ("video ad", Play.Then ("click \"UI Root\" WatchingVideoResumeGame", "frames 2"));
		Assert.Equal (26, Play.Scene);
		Assert.Equal (80f, GameObject.Find ("path1").transform.position.x);
		Assert.Equal (x, Car.position.x);
		Assert.Equal (x - 0.5f, GameObject.FindWithTag ("bombing").transform.position.x);
		Assert.True (Play.Get<Rigidbody2D> ("playercar").isKinematic);
		Play.Then ("frames 100");
		Assert.False (Play.Get<Rigidbody2D> ("playercar").isKinematic);
		Assert.False (GameObject.Find ("back_tyre").GetComponent<Collider2D> ().isTrigger);
		Assert.Equal (0, PlayerPrefs.GetInt ("RESUME"));
	}

	[Fact]
	public void OldEndKeepsTheBestDistanceAndRestarts ()
	{
		Driven ();
		Play.Then ("frames 20");
		int meter = Camera.main.GetComponent<ApplyingForce> ().meter;
		// An egg hitting path1 instead of endless_path prints a reload of scene 26 within a frame,
		// saves the meter as distance, and puts the car back at x 0.
		Assert.Contains ("scene 26", Play.Then ("hit egg(Clone) path1", "frames 1"));
		Assert.Equal (meter, PlayerPrefs.GetInt ("distance"));
		Assert.Equal (0f, Car.position.x);
	}
}
