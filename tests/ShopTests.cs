/*
 * Tests drive the shop through scripted clicks, key presses and frame waits, then check saved coin
 * and car preferences, sprite names, tween directions and the scene index. Within each test, later
 * steps rely on the state that earlier steps leave behind.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Reads the spriteName of the UISprite found for the tag, so button states can be compared by
	/// name.
	/// </summary>
	static string Sprite (string tag)
	{
		return Play.Get<UISprite> (tag).spriteName;
	}

	[Fact]
	public void BuysSelectsAndRestoresCars ()
	{
		Play.Lines ();
		PlayerPrefs.SetInt ("total_coin", 450);
		Play.Then ("click Menu Shop", "frames 2");
		Assert.Equal ("450", Play.Text ("avl_coins"));
		Assert.Equal (new[] { "green_bullet", "green_bullet", "level button" }, new[] { Sprite ("bullet_100"), Sprite ("bullet_300"), Sprite ("bullet_500") });
		Assert.Equal ("forward", Play.Get<TweenPosition> ("shop_container").played);

		// With 450 coins, Car4 plays the insufficient-coin board instead of buying.
		Play.Then ("click Shop Car4");
		Assert.Equal ("forward", Play.Get<TweenPosition> ("insufficient_coin_board").played);
		// Buying Car2 takes 200 of the 450 coins, leaving 250 both saved and shown, while
		// select_car stays 1.
		Play.Then ("click Shop Cancel", "click Shop Car2", "frames 1");
		Assert.Equal ("reverse", Play.Get<TweenPosition> ("insufficient_coin_board").played);
		Assert.Equal (250, PlayerPrefs.GetInt ("total_coin"));
		Assert.Equal ("250", Play.Text ("avl_coins"));
		Assert.Equal ("select", Sprite ("buy_100"));
		Assert.Equal (1, PlayerPrefs.GetInt ("select_car"));

		Play.Then ("click Shop Car2");
		Assert.Equal (2, PlayerPrefs.GetInt ("select_car"));
		Assert.Equal (new[] { "select", "selected" }, new[] { Sprite ("free_car"), Sprite ("buy_100") });
		// Leaving with Escape and reopening the shop keeps the selection sprites.
		Play.Then ("key Escape", "frames 1", "click Menu Shop", "frames 2");
		Assert.Equal (new[] { "select", "selected" }, new[] { Sprite ("free_car"), Sprite ("buy_100") });
		Play.Then ("click Shop CarFree");
		Assert.Equal (1, PlayerPrefs.GetInt ("select_car"));
		Assert.Equal (new[] { "selected", "select" }, new[] { Sprite ("free_car"), Sprite ("buy_100") });

		Play.Then ("click Shop Truck");
		Assert.Equal ("forward", Play.Get<TweenScale> ("truckupgrade").played);
		Assert.Equal ("forward", Play.Get<TweenAlpha> ("upgradealpha").played);
		Play.Then ("click Shop Cross");
		Assert.Equal ("reverse", Play.Get<TweenScale> ("truckupgrade").played);
		Play.Then ("click Shop AppPurches", "frames 1");
		Assert.Equal (29, Play.Scene);
	}

	[Fact]
	public void ShopButtonsLeaveForTheirScenes ()
	{
		Play.Lines ("click Menu Shop", "frames 1", "click Shop BackToMenu", "frames 1");
		Assert.Equal (0, Play.Scene);
		Play.Then ("click Menu Shop", "frames 1", "click Shop Play", "frames 1");
		Assert.Equal (25, Play.Scene);
	}

	[Fact]
	public void CoinPacksAddTheirCoins ()
	{
		// The four packs together leave the saved and shown total at 1700.
		Play.Lines ("click Menu Shop", "frames 1", "click Shop AppPurches", "frames 2", "click InAppPurches Buy99", "click InAppPurches Buy199", "click InAppPurches Buy299", "click InAppPurches Buy399");
		Assert.Equal (1700, PlayerPrefs.GetInt ("total_coin"));
		Assert.Equal ("1700", Play.Text ("total_coins"));
		Play.Then ("key Escape", "frames 1");
		Assert.Equal (28, Play.Scene);
		Play.Then ("click Shop AppPurches", "frames 2", "click InAppPurches Play", "frames 1");
		Assert.Equal (25, Play.Scene);
	}

	[Fact]
	public void WithNoCarOwnedTheFirstIsSelectedTheExactPriceBuysAndAnOwnedCarIsSelectedWhateverTheBalance ()
	{
		Play.Lines ();
		PlayerPrefs.SetInt ("total_coin", 200);
		// No car is owned yet, so opening the shop resets the selection from 3 to 1.
		PlayerPrefs.SetInt ("select_car", 3);
		Play.Then ("click Menu Shop", "frames 2");
		Assert.Equal (1, PlayerPrefs.GetInt ("select_car"));
		// The first click spends exactly 200, reaching 0. The second click selects the owned car
		// at zero balance, and the board is never played.
		Play.Then ("click Shop Car2", "click Shop Car2");
		Assert.Equal (0, PlayerPrefs.GetInt ("total_coin"));
		Assert.Equal (2, PlayerPrefs.GetInt ("select_car"));
		Assert.Null (Play.Get<TweenPosition> ("insufficient_coin_board").played);
	}
}
