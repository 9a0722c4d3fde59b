/*
 * Checks the menu: the sound toggle, the exit prompt and how it blocks buttons, the URL buttons,
 * the Getting button, sign-in and the status line of each service call, share, and the choice of
 * mode. Each test starts fresh at the menu through Play.Lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SoundStartsOnAndTogglesWithItsSprite ()
	{
		Play.Lines ();
		// A fresh start saves sound as "on" and plays the Menu audio; each Sound click flips the
		// saved value, the sprite and the playback.
		Assert.Equal ("on", PlayerPrefs.GetString ("sound"));
		Assert.True (Play.Get<AudioSource> ("Menu").isPlaying);
		Play.Then ("click Menu Sound");
		Assert.Equal ("off", PlayerPrefs.GetString ("sound"));
		Assert.Equal ("sound_off", Play.Get<UISprite> ("sound_option").spriteName);
		Assert.False (Play.Get<AudioSource> ("Menu").isPlaying);
		Play.Then ("click Menu Sound");
		Assert.Equal ("sound_on", Play.Get<UIButton> ("sound_option").normalSprite);
		Assert.True (Play.Get<AudioSource> ("Menu").isPlaying);
	}

	[Fact]
	public void ExitPromptBlocksTheButtonsUntilNo ()
	{
		// While the exit prompt is open, Play, Shop, More, PrivacyPolicy and Sound do nothing: the
		// scene stays 0, no URL opens, and sound stays on. RateIt still opens its URL.
		string blocked = Play.Lines ("key Escape", "frames 1", "click Menu Play", "click Menu Shop", "click Menu More", "click Menu PrivacyPolicy", "click Menu Sound", "frames 1");
		Assert.Equal (0, Play.Scene);
		Assert.DoesNotContain ("open URL", blocked);
		Assert.Equal ("on", PlayerPrefs.GetString ("sound"));
		Assert.Equal ("forward", Play.Get<TweenPosition> ("exit_container").played);
		Assert.Contains ("open URL https://play.google.com/store/apps/details?id=com.example.hilldriving", Play.Then ("click Menu RateIt"));

		// No closes the prompt, and the buttons work again.
		Play.Then ("click Menu No");
		Assert.Equal ("reverse", Play.Get<TweenPosition> ("exit_container").played);
		Assert.Contains ("open URL https://play.google.com/store/apps/developer?id=Sample+Studio", Play.Then ("click Menu More"));
		Assert.Contains ("open URL https://sample-studio.example/privacy-policy/", Play.Then ("click Menu PrivacyPolicy"));
		// Getting saves 100 coins and complete_level 24.
		Play.Then ("click Menu Getting", "click Menu Shop", "frames 1");
		Assert.Equal (100, PlayerPrefs.GetInt ("total_coin"));
		Assert.Equal (24, PlayerPrefs.GetInt ("complete_level"));
		Assert.Equal (28, Play.Scene);

		Play.Lines ("click Menu Play", "frames 1");
		Assert.Equal (25, Play.Scene);
		// The prompt is opened again on a fresh start, and Yes prints quit and sets Engine.quit.
		Play.Lines ("key Escape", "frames 1");
		Assert.Contains ("quit", Play.Then ("click Menu Yes"));
		Assert.True (Engine.quit);
	}

	[Fact]
	public void SignsInOnceAndEachServiceCallSetsItsStatus ()
	{
		// Home from the selection loads the menu again, yet only one vGPGS object exists, so
		// sign-in happens once and its log line comes first in Engine.gui.
		Play.Lines ("click Menu Play", "frames 1", "click Selection Home", "frames 2");
		Assert.Single (Engine.objects, o => o.name == "vGPGS");
		Assert.True (Social.localUser.authenticated);
		Assert.Contains ("LogIn Successful : Player", Engine.gui);

		Assert.Contains ("leaderboard YOUR_LEADERBOARD_ID", Play.Then ("click Menu WhereIM"));
		Assert.Contains ("True", Play.Then ("click vGPGS isConnected"));
		Play.Then ("click vGPGS SubmitScore 42 board", "click vGPGS UnlockAchievement a", "click vGPGS ShowLockedAchievement b", "click vGPGS IncrementalAchievement 3 c", "frames 1");
		// Skip(1) drops the login line; each call's status then follows in the order the calls
		// were made.
		Assert.Equal (new[] { "Score Submit Successful 42", "Achievement UnLock Successful", "Show Locked Achievement Successful", "Incremental Achievement Successful. Steps: 3" }, Engine.gui.Skip (1));
		// The leaderboard keeps 42 as the best, and achievement c shows 3 steps.
		Assert.Contains ("leaderboard board: best 42", Play.Then ("click vGPGS ShowLeaderBoard board"));
		Assert.Contains ("achievement c: 3", Play.Then ("click vGPGS ShowAchievement"));
		Play.Then ("click vGPGS DebugRefresh", "frames 1");
		// DebugRefresh sets every status line after the login to "Not Used".
		Assert.All (Engine.gui.Skip (1), line => Assert.Equal ("Not Used", line));
	}

	[Fact]
	public void ShareSendsTheIntent ()
	{
		// The share object prints the share line with a title and a link.
		Assert.Contains ("share: Patlu Hill Racing King | https://play.google.com/store/apps/details?id=com.veldetec.patluhillracingking", Play.Lines ("click share shareText"));
	}

	[Fact]
	public void ModeChoiceSetsTheModeAndLoadsItsList ()
	{
		// Expert saves mode 2 and loads 30, Normal saves mode 1 and loads 27, Endless loads 26,
		// and Home loads 0. The Back buttons sit on the objects named LevelSound and 1.
		Play.Lines ("click Menu Play", "frames 1", "click Selection Expert", "frames 1");
		Assert.Equal (30, Play.Scene);
		Assert.Equal (2, PlayerPrefs.GetInt ("mode"));
		Play.Then ("click LevelSound Back", "frames 1", "click Selection Normal", "frames 1");
		Assert.Equal (27, Play.Scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("mode"));
		Play.Then ("click 1 Back", "frames 1", "click Selection Endless", "frames 1");
		Assert.Equal (26, Play.Scene);
		Play.Lines ("click Menu Play", "frames 1", "click Selection Home", "frames 1");
		Assert.Equal (0, Play.Scene);
	}
}
