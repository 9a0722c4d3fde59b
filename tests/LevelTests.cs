/*
 * Checks a chosen level from start to end: the chosen car and egg, countdown, pedals, distance and
 * camera, coins, timer, winning and losing, buttons, video reward, Expert levels and the stickman.
 * Most tests use Play.Level, which saves the level as the newest unlocked one and waits out the
 * countdown. They then send lines and check labels, tweens, PlayerPrefs and the active scene.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Looks the car up by name or tag on every use, so it still finds the car after a reload.
	/// </summary>
	static Rigidbody2D Car {
		get { return Play.Get<Rigidbody2D> ("playercar"); }
	}

	[Fact]
	public void StartShowsTheChosenCarTheEggAndTheCountdown ()
	{
		Play.Lines ();
		PlayerPrefs.SetInt ("complete_level", 1);
		PlayerPrefs.SetInt ("select_car", 3);
		// After 11 frames the countdown shows 3 and the pic fill is between 0.9 and 0.95. The fwd
		// pedal pressed during the countdown leaves the car at x 0 even when GO is showing.
		Play.Then ("click Menu Play", "frames 1", "click Selection Normal", "frames 2", "click 1 SelectLevels", "frames 11");
		Assert.NotNull (GameObject.Find ("car3(Clone)"));
		Assert.NotNull (GameObject.Find ("egg(Clone)"));
		Assert.Equal ("3", Play.Text ("count_down"));
		Assert.InRange (Play.Get<UISprite> ("pic").fillAmount, 0.9f, 0.95f);
		Play.Then ("press fwd", "frames 90");
		Assert.Equal ("1", Play.Text ("count_down"));
		Play.Then ("frames 20");
		Assert.Equal ("GO", Play.Text ("count_down"));
		Assert.Equal (0f, Car.transform.position.x);
		Play.Then ("frames 40");
		Assert.Null (GameObject.Find ("count_down"));
	}

	[Fact]
	public void PedalsPushTheCarAndTheCameraAndDistanceFollow ()
	{
		Play.Level ("Normal", 1);
		Play.Then ("press fwd", "frames 50", "release fwd");
		float x = Car.transform.position.x;
		Assert.True (x > 20f);
		Assert.True (Play.Get<AudioSource> ("fwd").isPlaying);
		// The level distance uses the car's x, e.g. x 23.7 gives 23 / 5 = 4, so "4m".
		Assert.Equal ((int)x / 5 + "m", Play.Text ("lvl_distance"));
		Assert.True (Camera.main.transform.position.x > 10f);
		float v = Car.velocity.x;
		Play.Then ("press bwd", "frames 50");
		Assert.True (Car.velocity.x < v);

		// Car 4 with the same 50 frames of fwd goes more than seven times as far as car 1.
		Play.Level ("Normal", 1, 4);
		Play.Then ("press fwd", "frames 50");
		Assert.True (Car.transform.position.x > 7 * x);
	}

	[Fact]
	public void CoinsComeOnlyOnTheNewestLevelAndCountWhenHit ()
	{
		Play.Level ("Normal", 1);
		// The coin comes at x 6 and, once hit, the next one comes at x 7 within 2 frames.
		Assert.Equal (6f, GameObject.Find ("coin(Clone)").transform.position.x);
		Play.Then ("hit playercar coin(Clone)", "frames 1");
		Assert.Equal ("1", Play.Text ("level_collect_coin"));
		Assert.Null (GameObject.Find ("coin(Clone)"));
		Play.Then ("frames 2");
		GameObject coin = GameObject.Find ("coin(Clone)");
		Assert.Equal (7f, coin.transform.position.x);
		// Moving the coin down to y -6 removes it within a frame. Unity's overloaded == is used
		// because the variable still refers to the destroyed object.
		coin.transform.position = new Vector3 (7f, -6f, 0f);
		Play.Then ("frames 1");
		Assert.True (coin == null);
		// Reaching the destination clears the coin.
		Play.Then ("enter playercar destination", "frames 2");
		Assert.Null (GameObject.Find ("coin(Clone)"));

		Play.Level ("Normal", 4);
		// On level 4, which is won by driving backward, the coin sits at x -6.
		Assert.Equal (-6f, GameObject.Find ("coin(Clone)").transform.position.x);
		Play.Level ("Normal", 5);
		// Raising complete_level to 6 makes level 5 no longer the newest, so after a replay no
		// coin comes.
		PlayerPrefs.SetInt ("complete_level", 6);
		Play.Then ("click \"UI Root\" Replay", "frames 160");
		Assert.Null (GameObject.Find ("coin(Clone)"));
	}

	[Fact]
	public void TimerCountsUpOrDownAndATimedLevelFailsAtZero ()
	{
		Play.Level ("Normal", 1);
		// Level 1 counts up and shows "2" after 100 frames. Level 3 counts down from 18: it
		// survives 890 frames, and 10 more bring the explosion, the failed board and
		// level_failed_tween.
		Play.Then ("frames 100");
		Assert.Equal ("2", Play.Text ("watch_time"));
		Play.Level ("Normal", 3);
		Assert.Equal ("18", Play.Text ("watch_time"));
		Play.Then ("frames 890");
		Assert.Null (GameObject.Find ("explosion(Clone)"));
		Play.Then ("frames 10");
		Assert.NotNull (GameObject.Find ("explosion(Clone)"));
		Assert.Equal ("forward", Play.Get<TweenPosition> ("lvl_failed_board").played);
		Assert.True (Play.Get<LevelEggCollider> ("bombing").level_failed_tween);
	}

	[Fact]
	public void WinningAddsTheCoinsAndPaysAndUnlocksOnTheFirstClearOnly ()
	{
		Play.Level ("Normal", 1);
		// Coin, 50 frames, then destination: the board shows 1 coin and "1sec", the total reaches
		// 11, level 2 unlocks, and the car becomes static.
		Play.Then ("hit playercar coin(Clone)", "frames 50", "enter playercar destination", "frames 2");
		Assert.Equal ("forward", Play.Get<TweenPosition> ("lvl_complete_board").played);
		Assert.Equal ("1", Play.Text ("lvl_complete_coin"));
		Assert.Equal ("1sec", Play.Text ("lvl_complete_time"));
		Assert.Equal (11, PlayerPrefs.GetInt ("total_coin"));
		Assert.Equal (2, PlayerPrefs.GetInt ("complete_level"));
		Assert.Equal (RigidbodyType2D.Static, Car.bodyType);
		// After a win, pedals, an egg hit and pause change nothing: the car stays at x 0, no
		// failed board comes, the egg sound is silent, and timeScale stays 1.
		Play.Then ("press fwd", "frames 10", "hit egg(Clone) path1", "click \"UI Root\" PauseButton", "frames 1");
		Assert.Equal (0f, Car.transform.position.x);
		Assert.Null (Play.Get<TweenPosition> ("lvl_failed_board").played);
		Assert.False (Play.Get<AudioSource> ("egg(Clone)").isPlaying);
		Assert.Equal (1f, Time.timeScale);

		// A second clear changes neither the total nor the unlock, and second_fail stays 0.
		Play.Then ("click \"UI Root\" Replay", "frames 160", "enter playercar destination", "frames 2");
		Assert.Equal (11, PlayerPrefs.GetInt ("total_coin"));
		Assert.Equal (2, PlayerPrefs.GetInt ("complete_level"));
		Assert.Equal (0, PlayerPrefs.GetInt ("second_fail"));
	}

	[Fact]
	public void PassingTheDestinationWinsABackwardLevel ()
	{
		Play.Level ("Normal", 4);
		// With bwd held on level 4 there is no win by 700 frames; the win comes by 740 and unlocks
		// level 5.
		Play.Then ("press bwd", "frames 700");
		Assert.Null (Play.Get<TweenPosition> ("lvl_complete_board").played);
		Play.Then ("frames 40");
		Assert.Equal ("forward", Play.Get<TweenPosition> ("lvl_complete_board").played);
		Assert.Equal (5, PlayerPrefs.GetInt ("complete_level"));
	}

	[Fact]
	public void LosingThrowsTheCarAndEveryOtherFailedReplayShowsAds ()
	{
		Play.Level ("Normal", 2);
		// An egg hitting a rope piece fails the level: failed board, needle tween stopped, car
		// thrown up faster than 10, and egg moved to y -1000.
		Play.Then ("hit egg(Clone) rope_piece", "frames 1");
		Assert.Equal ("forward", Play.Get<TweenPosition> ("lvl_failed_board").played);
		Assert.False (Play.Get<TweenRotation> ("niddle_rotation").enabled);
		Assert.True (Car.velocity.y > 10f);
		Assert.Equal (-1000f, GameObject.Find ("egg(Clone)").transform.position.y);
		// After two replays second_fail is 1. The next fail prints exactly one interstitial ad
		// line and sets it to -1, and the destination then no longer wins.
		Play.Then ("click \"UI Root\" Replay", "frames 160", "click \"UI Root\" Replay", "frames 160");
		Assert.Equal (1, PlayerPrefs.GetInt ("second_fail"));
		Assert.Equal ("interstitial ad\n", Play.Then ("hit egg(Clone) path1", "frames 1"));
		Assert.Equal (-1, PlayerPrefs.GetInt ("second_fail"));
		Play.Then ("enter playercar destination", "frames 2");
		Assert.Null (Play.Get<TweenPosition> ("lvl_complete_board").played);
	}

	[Fact]
	public void LevelButtonsGoWhereTheySay ()
	{
		Play.Level ("Normal", 1);
		// After 50 paused frames timeScale is 0, the timer is still "0", the MainCamera audio is
		// muted and the pause window is in; 50 frames after PauseRemove the timer shows "1".
		Play.Then ("click \"UI Root\" PauseButton", "frames 50");
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal ("0", Play.Text ("watch_time"));
		Assert.True (Play.Get<AudioSource> ("MainCamera").mute);
		Assert.Equal ("forward", Play.Get<TweenPosition> ("pauseWindow").played);
		Play.Then ("click \"UI Root\" PauseRemove", "frames 50");
		Assert.Equal ("1", Play.Text ("watch_time"));
		Assert.False (Play.Get<AudioSource> ("MainCamera").mute);
		Play.Then ("click \"UI Root\" CarIndicate");
		Assert.Equal ("reverse", Play.Get<TweenPosition> ("car_indication").played);
		Assert.Contains ("open URL https://play.google.com/store/apps/developer?id=Example+Studio", Play.Then ("click \"UI Root\" PlayMore"));
		Assert.Contains ("share: Patlu Hill Racing King | https://play.google.com/store/apps/details?id=com.example.patluhillracingking", Play.Then ("click \"UI Root\" Share"));
		// NextLevel prints an interstitial ad line and loads level 2 with select_level 2. The
		// Facts object's SelectNextLevel then loads 3, Back loads 23, and Shop loads 28.
		Assert.Contains ("interstitial ad", Play.Then ("click \"UI Root\" NextLevel", "frames 1"));
		Assert.Equal (2, Play.Scene);
		Assert.Equal (2, PlayerPrefs.GetInt ("select_level"));
		Play.Then ("click Facts SelectNextLevel", "frames 1");
		Assert.Equal (3, Play.Scene);
		Play.Then ("click \"UI Root\" Back", "frames 1");
		Assert.Equal (23, Play.Scene);
		Play.Then ("click \"UI Root\" Shop", "frames 1");
		Assert.Equal (28, Play.Scene);

		Play.Level ("Normal", 1);
		// PauseHome also restores timeScale to 1.
		Play.Then ("click \"UI Root\" PauseButton", "click \"UI Root\" PauseHome", "frames 1");
		Assert.Equal (0, Play.Scene);
		Assert.Equal (1f, Time.timeScale);
		Play.Level ("Normal", 1);
		Play.Then ("click \"UI Root\" Home", "frames 1");
		Assert.Equal (0, Play.Scene);
	}

	[Fact]
	public void WatchedVideoPaysTenAndSaysSo ()
	{
		Play.Level ("Normal", 1);
		// The video prints a video ad line, leaves a total of 10 and shows the reward message,
		// which NoAds hides; the shop video on a fresh start shows 10 available.
		Assert.Contains ("video ad", Play.Then ("click \"UI Root\" WatchVideo", "frames 2"));
		Assert.Equal (10, PlayerPrefs.GetInt ("total_coin"));
		Assert.Equal ("you won 10 samosa", Play.Text ("reward_msg"));
		Assert.Equal ("forward", Play.Get<TweenPosition> ("reward_msg").played);
		Play.Then ("click \"UI Root\" NoAds");
		Assert.Equal ("reverse", Play.Get<TweenPosition> ("reward_msg").played);

		Play.Lines ("click Menu Shop", "frames 2", "click Shop ShopVideo", "frames 2");
		Assert.Equal ("10", Play.Text ("avl_coins"));
	}

	[Fact]
	public void ExpertLevelsTimeOutDriveBackwardAndUnlockTheirOwnCount ()
	{
		// Expert 1 is scene 31 with a 65 timer. Clearing it raises complete_Expert_level to 2 and
		// leaves complete_level at 0.
		Play.Level ("Expert", 1);
		Assert.Equal (31, Play.Scene);
		Assert.Equal ("65", Play.Text ("watch_time"));
		Play.Then ("enter playercar destination", "frames 2");
		Assert.Equal (2, PlayerPrefs.GetInt ("complete_Expert_level"));
		Assert.Equal (0, PlayerPrefs.GetInt ("complete_level"));

		Play.Level ("Expert", 2);
		// Expert 2 is laid out to the left, with the coin at -10 and the destination at -100.
		Assert.Equal (-10f, GameObject.Find ("coin(Clone)").transform.position.x);
		Assert.Equal (-100f, GameObject.Find ("destination").transform.position.x);
		Play.Level ("Expert", 12);
		// From Expert 12, NextLevel loads scene 30, the Expert list.
		Play.Then ("click \"UI Root\" NextLevel", "frames 1");
		Assert.Equal (30, Play.Scene);
	}

	[Fact]
	public void StickmanHitByTheCarBleedsAndGoes ()
	{
		Play.Level ("Normal", 1);
		// When hit, the stickman turns red, stops being kinematic and spawns blood. The blood is
		// gone within 60 frames and the stickmen within 350.
		Play.Then ("hit stickman playercar", "frames 1");
		Assert.Equal (Color.red, Play.Get<SpriteRenderer> ("stickman").color);
		Assert.False (Play.Get<Rigidbody2D> ("stickman").isKinematic);
		Assert.NotNull (GameObject.Find ("blood(Clone)"));
		Play.Then ("frames 60");
		Assert.Null (GameObject.Find ("blood(Clone)"));
		Play.Then ("frames 290");
		Assert.Null (GameObject.Find ("stickmen"));
	}
}
