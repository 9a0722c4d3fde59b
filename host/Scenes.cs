/*
 * Builds each scene of the game for the engine. Register gives every build index a name and a
 * method that creates that scene's objects, and Engine.Load runs the method and then Awake on the
 * new objects. The builders name and tag objects, fill the fields the scripts read, and add the
 * components they call. The cars, egg, explosion, blood, coins and huddles are built inactive, so
 * lookups, Awake and Start pass them by until Instantiate copies and activates them. Normal and
 * expert levels share one builder and differ only by number and direction.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The build list, and the objects of each scene as the scripts look them up. Prefabs are
/// inactive objects that the scene's fields point to.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// These are the normal levels whose destination is built at x -100 instead of 100;
	/// expertBackward does the same for the expert levels.
	/// </summary>
	static readonly int[] backward = { 4, 6, 9, 14, 20, 23, 24 };
	static readonly int[] expertBackward = { 2, 3, 7, 10 };

	public static void Register ()
	{
		Engine.AddScene (0, "Menu", MainMenu);
		// Indices 1 to 24 are the normal levels and 31 to 42 the expert ones (Expert1 is 31); the
		// two level lists build 24 and 12 buttons.
		for (int n = 1; n <= 24; n++) {
			// A copy is made on each pass because the lambda would otherwise capture the single
			// loop variable, and every level would be built as number 25 (or 13 in the expert
			// loop).
			int level = n;
			Engine.AddScene (n, "Level" + n, () => Level (level, backward.Contains (level)));
		}
		Engine.AddScene (25, "Selection_page", () => Make ("Selection").AddComponent<SelectionPage> ());
		Engine.AddScene (26, "Endless", Endless);
		Engine.AddScene (27, "Levels", () => LevelList (24));
		Engine.AddScene (28, "CarShop", CarShop);
		Engine.AddScene (29, "CoinPacks", CoinPacks);
		Engine.AddScene (30, "ExpertLevels", () => LevelList (12));
		for (int n = 1; n <= 12; n++) {
			int level = n;
			Engine.AddScene (n + 30, "Expert" + n, () => Level (level, expertBackward.Contains (level)));
		}
	}

	static GameObject Make (string name, string tag = null, GameObject parent = null, float x = 0f, float y = 0f)
	{
		GameObject go = new GameObject (name) { tag = tag };
		if (parent != null)
			go.transform.parent = parent.transform;
		// This is set after the parent, so x and y are relative to it.
		go.transform.localPosition = new Vector3 (x, y, 0f);
		return go;
	}

	static T Add<T> (string name, string tag = null) where T : Component, new()
	{
		return Make (name, tag).AddComponent<T> ();
	}

	static GameObject Prefab (GameObject go)
	{
		// Inactive objects are skipped by GameObject.Find, by FindWithTag, by Awake at load and by
		// Start in Frame.
		go.SetActive (false);
		return go;
	}

	static Collider2D Collider (GameObject go, float size = 1f)
	{
		Collider2D collider = go.AddComponent<Collider2D> ();
		// Colliders are square and one unit wide unless a size is given; the endless paths use 40.
		collider.size = new Vector2 (size, size);
		return collider;
	}

	static T Pedal<T> (string name) where T : Component, new()
	{
		T pedal = Add<T> (name);
		pedal.gameObject.AddComponent<AudioSource> ();
		Collider (pedal.gameObject);
		return pedal;
	}

	static void MainMenu ()
	{
		Menu menu = Add<Menu> ("Menu");
		menu.gameObject.AddComponent<AudioSource> ();
		menu.NO_ADD_BUTTON = Make ("no_add_button");
		// No field points to this object, so it can be reached only by a lookup.
		Make ("no_ads");
		Add<UISprite> ("sound_option", "sound_option").gameObject.AddComponent<UIButton> ();
		Add<TweenPosition> ("exit_container", "exit_container");
		vGPGS_LoginScript login = Add<vGPGS_LoginScript> ("vGPGS");
		login.DebugPlayServices = true;
		login.gameObject.AddComponent<_GoogleService> ();
		Add<ShareApp> ("share");
	}

	static void LevelList (int count)
	{
		// Level buttons are named by their number, 1 to count; locks start at 2, so the first
		// level has none.
		for (int n = 1; n <= count; n++)
			Add<GoToLevels> ("" + n);
		for (int n = 2; n <= count; n++)
			Make ("lock" + n);
		LevelSound sound = Add<LevelSound> ("LevelSound");
		sound.gameObject.AddComponent<AudioSource> ();
		// Only the normal list gets the bullets and the scroll, whose x starts at -6683 and can be
		// changed with the host's drag command.
		if (count == 24) {
			Add<UISprite> ("fill_bullet", "fill_bullet");
			Add<UISprite> ("unfill_bullet", "unfill_bullet");
			GameObject scroll = Make ("my_scroll", "my_scroll");
			scroll.AddComponent<RectTransform> ().anchoredPosition = new Vector2 (-6683f, 501f);
			scroll.AddComponent<UIPanel> ();
			sound._MyScroll = scroll.AddComponent<UIScrollView> ();
		}
	}

	static void CarShop ()
	{
		Shop shop = Add<Shop> ("Shop");
		shop.gameObject.AddComponent<AudioSource> ();
		shop.shop_container = Add<TweenPosition> ("shop_container").gameObject;
		foreach (string tag in new[] { "freeupgrade", "truckupgrade", "monstorupgrade", "tractorupgrade" })
			Add<TweenScale> (tag, tag);
		Add<TweenAlpha> ("upgradealpha", "upgradealpha");
		Add<UILabel> ("avl_coins", "avl_coins");
		foreach (string tag in new[] { "free_car", "buy_100", "buy_300", "buy_500" })
			Add<UISprite> (tag, tag).gameObject.AddComponent<UIButton> ();
		foreach (string tag in new[] { "bullet_100", "bullet_300", "bullet_500" })
			Add<UISprite> (tag, tag);
		Add<TweenPosition> ("insufficient_coin_board", "insufficient_coin_board");
		Add<UnityAds20> ("Ads");
	}

	static void CoinPacks ()
	{
		Add<InAppPurches> ("InAppPurches").gameObject.AddComponent<AudioSource> ();
		Add<UILabel> ("total_coins", "total_coins");
	}

	static GameObject[] Cars ()
	{
		// Builds four inactive cars, car1 to car4. Each has two tyre colliders and a tagged
		// playercar child carrying the body, two wheel joints, sound and coin collection.
		return Enumerable.Range (1, 4).Select (n => {
			GameObject car = Prefab (Make ("car" + n));
			Collider (Make ("back_tyre", null, car));
			Collider (Make ("front_tyre", null, car));
			GameObject player = Make ("playercar", "playercar", car);
			player.AddComponent<Rigidbody2D> ();
			player.AddComponent<WheelJoint2D> ();
			player.AddComponent<WheelJoint2D> ();
			Collider (player);
			player.AddComponent<AudioSource> ();
			player.AddComponent<CollectCoin> ();
			return car;
		}).ToArray ();
	}

	static GameObject Coin ()
	{
		GameObject coin = Prefab (Make ("coin", "coin"));
		Collider (coin);
		coin.AddComponent<AudioSource> ();
		coin.AddComponent<DestroyCoin> ();
		coin.AddComponent<CoinAudio> ();
		return coin;
	}

	/// <summary>
	/// The car generator with the four cars and the egg, and the egg's birth place above it.
	/// </summary>
	static void CarGenerator (GameObject parent, bool endless)
	{
		// The egg and its explosion are inactive prefabs; only the endless run adds EggCollider
		// next to LevelEggCollider.
		GameObject egg = Prefab (Make ("egg", "bombing"));
		egg.AddComponent<Rigidbody2D> ();
		Collider (egg);
		egg.AddComponent<SpriteRenderer> ();
		egg.AddComponent<AudioSource> ();
		egg.AddComponent<LevelEggCollider> ().explo = Prefab (Make ("explosion")).transform;
		if (endless)
			egg.AddComponent<EggCollider> ();
		CarGenerate generate = Make ("carGenerate", null, parent).AddComponent<CarGenerate> ();
		generate.cars = Cars ();
		generate.bombs = new[] { egg };
		// bomb_born sits 2 units above the parent: above car in the endless run, or at world (0,
		// 2) in a level, where the parent is null.
		Make ("bomb_born", "bomb_born", parent, 0f, 2f);
	}

	static void Level (int level, bool backward)
	{
		GameObject camera = Make ("Main Camera", "MainCamera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<LevelCameraMoving> ();
		camera.AddComponent<AudioSource> ();

		LevelDestroy ui = Add<LevelDestroy> ("UI Root");
		ui.gameObject.AddComponent<AudioSource> ();
		ui.count_down = Add<UILabel> ("count_down").gameObject;
		ui.pic = Add<UISprite> ("pic").gameObject;
		ui.fact_container = Add<TweenPosition> ("fact_container").gameObject;
		ui.stamp = Make ("stamp");
		ui.stamp.AddComponent<UISprite> ();
		ui.stamp.AddComponent<TweenScale> ();
		ui.stamp.AddComponent<TweenPosition> ();
		ui.stamp.AddComponent<TweenRotation> ();
		ui.lvl_distance_cover = Add<UILabel> ("lvl_distance_cover").gameObject;
		ui.cracker1 = Add<ParticleSystem> ("cracker1");
		ui.cracker2 = Add<ParticleSystem> ("cracker2");
		foreach (string tag in new[] { "lvl_distance", "lvl_complete_time", "lvl_time", "watch_time", "lvl_complete_total_coin", "lvl_complete_coin", "lvl_complete_distance", "total_coins", "lvl_coins" })
			Add<UILabel> (tag, tag);
		Add<UILabel> ("collect_L_coin", "level_collect_coin");
		Add<TweenPosition> ("lvl_complete_board", "lvl_complete_board");
		Add<TweenPosition> ("lvl_failed_board", "lvl_failed_board");
		Add<TweenAlpha> ("blacky", "blacky");
		Add<TweenPosition> ("reward_msg").gameObject.AddComponent<UILabel> ();
		Make ("no_ads");
		Add<TweenPosition> ("pauseWindow");
		Add<TweenPosition> ("car_indication");
		// This tween is played at build, so show lists it as forward from the start.
		Add<TweenRotation> ("niddle_rotation", "niddle_rotation").PlayForward ();

		// The finish sits 100 units ahead or behind, depending on the level's direction, with a 4
		// by 4 box.
		Make ("destination", null, null, backward ? -100f : 100f).AddComponent<BoxCollider2D> ().size = new Vector2 (4f, 4f);
		Make ("huddels").AddComponent<BoxCollider2D> ();
		CarGenerator (null, false);
		Collider (Make ("path1"));
		Collider (Make ("rope_piece", null, Make ("Rope")));
		Pedal<LevelFwd> ("fwd").speed_fwd = 50f;
		Pedal<LevelBwd> ("bwd").speed_bwd = 50f;
		Add<LevelCoinGenerator> ("coinGenerator").coin_quantityprefab = Coin ();
		Add<Facts> ("Facts");

		// The stickman is a child of stickmen, and being kinematic it is never moved by velocity
		// in Frame.
		StickMan man = Make ("stickman", null, Make ("stickmen")).AddComponent<StickMan> ();
		man.blood = Prefab (Make ("blood"));
		man.gameObject.AddComponent<Rigidbody2D> ().isKinematic = true;
		man.gameObject.AddComponent<SpriteRenderer> ();
		Collider (man.gameObject);
		Add<UnityAds20> ("Ads");
	}

	static void Endless ()
	{
		GameObject car = Make ("car");
		CarGenerator (car, true);
		// The camera is parented to car; its Rigidbody2D stays dynamic, so Frame moves the camera
		// by any velocity it gains.
		GameObject camera = Make ("Main Camera", "MainCamera", car);
		camera.AddComponent<Camera> ();
		camera.AddComponent<MovingCamera> ();
		ApplyingForce force = camera.AddComponent<ApplyingForce> ();
		camera.AddComponent<Rigidbody2D> ();
		camera.AddComponent<AudioSource> ();

		GameObject huddles = Prefab (Make ("huddles", "end_huddles"));
		huddles.AddComponent<HuddlesDestroy> ();
		Collider (huddles);
		// Two path pieces are built at x 0 and x 40, each with a 40-unit collider.
		force.path1 = Make ("path1", null, null, 0f);
		force.path2 = Make ("path2", null, null, 40f);
		foreach (GameObject path in new[] { force.path1, force.path2 }) {
			Collider (path, 40f);
			Collider (Make ("endless_path", null, path));
			// Each path gets a mark named after it that points to both paths and to the huddles
			// prefab.
			PathChanging mark = Make (path.name + "_mark", null, path).AddComponent<PathChanging> ();
			Collider (mark.gameObject);
			mark.path1 = force.path1;
			mark.path2 = force.path2;
			mark.huddles = huddles;
		}

		foreach (string tag in new[] { "endless_meter", "endless_coin", "endless_high", "end_dis", "end_best_dis", "end_coin" })
			Add<UILabel> (tag, tag);
		Add<TweenPosition> ("respawn", "respawn");
		Add<TweenPosition> ("end_failed_board", "end_failed_board");
		Add<TweenPosition> ("pauseWindow");
		Add<TweenAlpha> ("blacky", "blacky");
		// The endless UI Root carries ReplayEgg in place of a level's LevelDestroy, with its own
		// count_down and pic objects.
		ReplayEgg replay = Add<ReplayEgg> ("UI Root");
		replay.gameObject.AddComponent<AudioSource> ();
		replay.count_down = Add<UILabel> ("count_down").gameObject;
		replay.pic = Add<UISprite> ("pic").gameObject;
		// Both pedals set speed_fwd, the back one included.
		Pedal<RunPlayer> ("run").speed_fwd = 50f;
		Pedal<RunPlayerBack> ("back").speed_fwd = 50f;
		Add<CoinGenerator> ("coinGenerator").coin_quantityprefab = Coin ();
		Add<UnityAds20> ("Ads");
	}
}
