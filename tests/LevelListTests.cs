/*
 * Checks the Normal and Expert level lists: coins and unlock on the first visit, locked buttons,
 * loading a chosen level, snapping of the scroll, and which page a list opens on. Each test starts
 * fresh, and some set PlayerPrefs before entering a list.
 */
using UnityEngine;
using Xunit;

public class LevelListTests
{
	[Fact]
	public void FirstVisitPaysAndOnlyUnlockedLevelsLoad ()
	{
		// The first visit leaves 10 coins and complete_level 1. The second visit still shows 10,
		// so this payment happens once.
		Play.Lines ("click Menu Play", "frames 1", "click Selection Normal", "frames 2");
		Assert.Equal (10, PlayerPrefs.GetInt ("total_coin"));
		Assert.Equal (1, PlayerPrefs.GetInt ("complete_level"));
		Assert.NotNull (GameObject.Find ("lock2"));
		// Level 2 is locked, so clicking it stays on scene 27 with no Loading... line.
		Play.Then ("click 2 SelectLevels", "frames 1");
		Assert.Equal (27, Play.Scene);
		Assert.DoesNotContain ("Loading...", Engine.gui);
		Play.Then ("key Escape", "frames 1", "click Selection Normal", "frames 2");
		Assert.Equal (10, PlayerPrefs.GetInt ("total_coin"));
		Play.Then ("click 1 SelectLevels", "frames 1");
		Assert.Contains ("Loading...", Engine.gui);
		Assert.Equal (1, Play.Scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("select_level"));
		Play.Lines ("click Menu Play", "frames 1", "click Selection Normal", "frames 2", "click 1 Home", "frames 1");
		Assert.Equal (0, Play.Scene);
	}

	[Fact]
	public void DraggingPastThePageEdgeSnapsAndSwapsTheBullets ()
	{
		// A drag to -7000 stays put. A drag to -7100 snaps to -8275 and swaps the bullet sprites,
		// and from there a drag to -7800 snaps to -6683 and swaps them back.
		Play.Lines ("click Menu Play", "frames 1", "click Selection Normal", "frames 2", "drag my_scroll -7000", "frames 1");
		Assert.Equal (-7000f, Play.Get<RectTransform> ("my_scroll").anchoredPosition.x);
		Play.Then ("drag my_scroll -7100", "frames 2");
		Assert.Equal (-8275f, Play.Get<RectTransform> ("my_scroll").anchoredPosition.x);
		Assert.Equal (1591f, Play.Get<UIPanel> ("my_scroll").clipOffset.x);
		Assert.Equal ("fill level button", Play.Get<UISprite> ("unfill_bullet").spriteName);
		Assert.Equal ("level button", Play.Get<UISprite> ("fill_bullet").spriteName);
		Play.Then ("drag my_scroll -7800", "frames 2");
		Assert.Equal (-6683f, Play.Get<RectTransform> ("my_scroll").anchoredPosition.x);
		Assert.Equal ("fill level button", Play.Get<UISprite> ("fill_bullet").spriteName);
	}

	[Fact]
	public void MoreThanTwelveDoneOpensOnTheSecondPageWithTheirLocksGone ()
	{
		Play.Lines ();
		// Set before the list is opened; with this count the list opens at -8275, unlocks up to
		// 13, and the total stays 0.
		PlayerPrefs.SetInt ("complete_level", 13);
		Play.Then ("click Menu Play", "frames 1", "click Selection Normal", "frames 2");
		Assert.Equal (-8275f, Play.Get<RectTransform> ("my_scroll").anchoredPosition.x);
		Assert.Null (GameObject.Find ("lock13"));
		Assert.NotNull (GameObject.Find ("lock14"));
		Assert.Equal (0, PlayerPrefs.GetInt ("total_coin"));
		Play.Then ("click 13 SelectLevels", "frames 1");
		Assert.Equal (13, Play.Scene);
	}

	[Fact]
	public void ExpertListUnlocksByItsOwnCountAndLoadsLevelPlusThirty ()
	{
		Play.Lines ();
		// Normal progress of 5 does not unlock Expert levels. Expert keeps its own count, set to 1
		// on the first visit with 10 coins, and its level 1 loads scene 31, the level number plus
		// 30.
		PlayerPrefs.SetInt ("complete_level", 5);
		Play.Then ("click Menu Play", "frames 1", "click Selection Expert", "frames 2");
		Assert.Equal (1, PlayerPrefs.GetInt ("complete_Expert_level"));
		Assert.Equal (10, PlayerPrefs.GetInt ("total_coin"));
		Assert.NotNull (GameObject.Find ("lock2"));
		Play.Then ("click 2 SelectLevels", "frames 1", "click 1 SelectLevels", "frames 1");
		Assert.Equal (31, Play.Scene);
	}
}
