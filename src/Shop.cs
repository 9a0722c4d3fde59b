/*
 * Runs a car shop screen whose state lives entirely in PlayerPrefs: "total_coin" holds the
 * balance, "car_unlock2/3/4" hold the car's own number once bought, and "select_car" holds the
 * chosen car from 1 to 4. Start rebuilds the button sprites from those keys. Update refreshes the
 * coin label and the affordability markers every frame. Car2, Car3 and Car4 buy on the first click
 * and select on a later one, and CarFree selects the free car. The remaining handlers load scenes
 * or play the tweens of the upgrade panels and the insufficient-coin board forward and back.
 */
using UnityEngine;
using System.Timers;
using UnityEngine.SceneManagement;
using UnityEngine.iOS;
using UnityEngine.UI;
using UnityEngine.Advertisements;





public class Shop : MonoBehaviour {

	/// <summary>
	/// Coin balance label, found by tag in Start and rewritten from "total_coin" on every Update.
	/// </summary>
	UILabel avl_coins;
	/// <summary>
	/// Assigned in the inspector; its TweenPosition is played forward in Start to bring the shop
	/// panel in.
	/// </summary>
	public GameObject shop_container;
 	private GameObject no;
	/// <summary>
	/// Upgrade panel tweens for the four cars, cached in Start; FreeCar, Truck, Monstor and Tractor
	/// each open one, and Cross reverses all of them.
	/// </summary>
	TweenScale freeupgrade;
	TweenScale truckupgrade;
	TweenScale monstorupgrade;
	TweenScale tractorupgrade;
	/// <summary>
	/// Shared alpha tween, played with every upgrade panel and reversed in Cross.
	/// </summary>
	TweenAlpha upgradealpha;
	/// <summary>
	/// Static flag set by ShopVideo and cleared on each Start, so it stays readable without a
	/// reference to this instance.
	/// </summary>
	public static bool _shopVideo;
	private GameObject buy1;
	private GameObject buy2;
	private GameObject buy3;
	private GameObject buy4;
	private GameObject selected;

	// Use this for initialization
	void Start ()
	{

		_shopVideo = false;
		freeupgrade = GameObject.FindWithTag("freeupgrade").GetComponent<TweenScale>();
		truckupgrade = GameObject.FindWithTag ("truckupgrade").GetComponent<TweenScale>();
		monstorupgrade = GameObject.FindWithTag ("monstorupgrade").GetComponent<TweenScale>();
		tractorupgrade = GameObject.FindWithTag ("tractorupgrade").GetComponent<TweenScale>();
		upgradealpha = GameObject.FindWithTag ("upgradealpha").GetComponent<TweenAlpha>();

		// The looping audio only starts when the "sound" preference is exactly "on".
		if(PlayerPrefs.GetString("sound")=="on")
		{
			GetComponent<AudioSource>().Play();
		}
		avl_coins = GameObject.FindWithTag("avl_coins").GetComponent<UILabel>();

		// On a fresh install every GetInt returns 0, so this forces the free car to be the
		// selected one whenever none of cars 2 to 4 has been bought yet.
		if (PlayerPrefs.GetInt ("car_unlock2") == 0 && PlayerPrefs.GetInt ("car_unlock3") == 0 && PlayerPrefs.GetInt ("car_unlock4") == 0) {
			PlayerPrefs.SetInt ("select_car", 1);
		}
		shop_container.GetComponent<TweenPosition>().PlayForward();

		// Each select_car block marks the chosen car "selected" and every other bought car
		// "select"; cars not yet bought keep their scene sprite.
		if(PlayerPrefs.GetInt("select_car") == 1)
		{
			GameObject.FindWithTag ("free_car").GetComponent<UISprite>().spriteName = "selected";
			// The UIButton's normalSprite is set as well as the UISprite so the button keeps the
			// sprite when it returns to its normal state.
			GameObject.FindWithTag ("free_car").GetComponent<UIButton>().normalSprite="selected";

				if(PlayerPrefs.GetInt ("car_unlock2") == 2)
				{
					GameObject.FindWithTag ("buy_100").GetComponent<UISprite>().spriteName = "select";
					GameObject.FindWithTag ("buy_100").GetComponent<UIButton>().normalSprite ="select";
				}
				
				if(PlayerPrefs.GetInt ("car_unlock3") == 3)
				{
					GameObject.FindWithTag ("buy_300").GetComponent<UISprite>().spriteName = "select";
					GameObject.FindWithTag ("buy_300").GetComponent<UIButton>().normalSprite ="select";
				}
				
				if(PlayerPrefs.GetInt ("car_unlock4") == 4)
				{
					GameObject.FindWithTag ("buy_500").GetComponent<UISprite>().spriteName = "select";
					GameObject.FindWithTag ("buy_500").GetComponent<UIButton>().normalSprite ="select";
				}
				
		}
		
		if(PlayerPrefs.GetInt("select_car") == 2)
		{
			// For example, with select_car 2 and car 4 bought, buy_100 shows "selected", free_car
			// and buy_500 show "select", and buy_300 is left untouched.
			GameObject.FindWithTag ("buy_100").GetComponent<UISprite>().spriteName = "selected";
			GameObject.FindWithTag ("buy_100").GetComponent<UIButton>().normalSprite ="selected";

			GameObject.FindWithTag ("free_car").GetComponent<UISprite>().spriteName = "select";
			GameObject.FindWithTag ("free_car").GetComponent<UIButton>().normalSprite="select";


				if(PlayerPrefs.GetInt ("car_unlock3") == 3)
				{
					GameObject.FindWithTag ("buy_300").GetComponent<UISprite>().spriteName = "select";
					GameObject.FindWithTag ("buy_300").GetComponent<UIButton>().normalSprite ="select";
				}
				
				if(PlayerPrefs.GetInt ("car_unlock4") == 4)
				{
					GameObject.FindWithTag ("buy_500").GetComponent<UISprite>().spriteName = "select";
					GameObject.FindWithTag ("buy_500").GetComponent<UIButton>().normalSprite ="select";
				}
				
		}
		
		if(PlayerPrefs.GetInt("select_car") == 3)
		{
			GameObject.FindWithTag ("buy_300").GetComponent<UISprite>().spriteName = "selected";
			GameObject.FindWithTag ("buy_300").GetComponent<UIButton>().normalSprite ="selected";
			
			GameObject.FindWithTag ("free_car").GetComponent<UISprite>().spriteName = "select";
			GameObject.FindWithTag ("free_car").GetComponent<UIButton>().normalSprite="select";
			
			if(PlayerPrefs.GetInt ("car_unlock2") == 2)
			{
				GameObject.FindWithTag ("buy_100").GetComponent<UISprite>().spriteName = "select";
				GameObject.FindWithTag ("buy_100").GetComponent<UIButton>().normalSprite ="select";
			}
		
				if(PlayerPrefs.GetInt ("car_unlock4") == 4)
				{
					GameObject.FindWithTag ("buy_500").GetComponent<UISprite>().spriteName = "select";
					GameObject.FindWithTag ("buy_500").GetComponent<UIButton>().normalSprite ="select";
				}
				
		}
		
		if(PlayerPrefs.GetInt("select_car") == 4)
		{
			GameObject.FindWithTag ("buy_500").GetComponent<UISprite>().spriteName = "selected";
			GameObject.FindWithTag ("buy_500").GetComponent<UIButton>().normalSprite ="selected";
			
			GameObject.FindWithTag ("free_car").GetComponent<UISprite>().spriteName = "select";
			GameObject.FindWithTag ("free_car").GetComponent<UIButton>().normalSprite="select";
			
			if(PlayerPrefs.GetInt ("car_unlock2") == 2)
			{
				GameObject.FindWithTag ("buy_100").GetComponent<UISprite>().spriteName = "select";
				GameObject.FindWithTag ("buy_100").GetComponent<UIButton>().normalSprite ="select";
			}
				if(PlayerPrefs.GetInt ("car_unlock3") == 3)
				{
					GameObject.FindWithTag ("buy_300").GetComponent<UISprite>().spriteName = "select";
					GameObject.FindWithTag ("buy_300").GetComponent<UIButton>().normalSprite ="select";
				}
				
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Escape is also what the Android back button sends, so both return to the Menu scene.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			SceneManager.LoadScene("Menu");
		}
		// Rewritten every frame, so a balance changed by a purchase shows up on the next frame
		// without any explicit refresh.
		avl_coins.text = "" + PlayerPrefs.GetInt("total_coin");

		// The thresholds 200, 400 and 800 are the prices charged in Car2, Car3 and Car4. For
		// example, with 450 coins, bullet_100 and bullet_300 turn green while bullet_500 shows
		// "level button".
		if(PlayerPrefs.GetInt("total_coin") >= 200)
		{
		GameObject.FindWithTag ("bullet_100").GetComponent<UISprite>().spriteName = "green_bullet";
		}

		else
		{
		GameObject.FindWithTag ("bullet_100").GetComponent<UISprite>().spriteName = "level button";
		}

		if(PlayerPrefs.GetInt("total_coin") >= 400)
		{
		GameObject.FindWithTag ("bullet_300").GetComponent<UISprite>().spriteName = "green_bullet";
		}
		
		else
		{
		GameObject.FindWithTag ("bullet_300").GetComponent<UISprite>().spriteName = "level button";
		}

		if(PlayerPrefs.GetInt("total_coin") >= 800)
		{
		GameObject.FindWithTag ("bullet_500").GetComponent<UISprite>().spriteName = "green_bullet";
		}
		
		else
		{
		GameObject.FindWithTag ("bullet_500").GetComponent<UISprite>().spriteName = "level button";
		}

		

	

	}

	public void CarFree()
	{
		// The free car never needs buying, so this only stores the choice and demotes every bought
		// car's button to "select".
		PlayerPrefs.SetInt ("select_car", 1);
		GameObject.FindWithTag ("free_car").GetComponent<UISprite>().spriteName = "selected";
				GameObject.FindWithTag ("free_car").GetComponent<UIButton>().normalSprite="selected";
		if(PlayerPrefs.GetInt ("car_unlock2") == 2)
		{
			GameObject.FindWithTag ("buy_100").GetComponent<UISprite>().spriteName = "select";
					GameObject.FindWithTag ("buy_100").GetComponent<UIButton>().normalSprite ="select";
		}
				
				if(PlayerPrefs.GetInt ("car_unlock3") == 3)
				{
					GameObject.FindWithTag ("buy_300").GetComponent<UISprite>().spriteName = "select";
					GameObject.FindWithTag ("buy_300").GetComponent<UIButton>().normalSprite ="select";
				}
				
				if(PlayerPrefs.GetInt ("car_unlock4") == 4)
				{
					GameObject.FindWithTag ("buy_500").GetComponent<UISprite>().spriteName = "select";
					GameObject.FindWithTag ("buy_500").GetComponent<UIButton>().normalSprite ="select";
				}
				
	}
	
	public void Car2()
	{
		// Shows the insufficient-coin board only when the car is still locked; Cancel slides it
		// back out.
		if(PlayerPrefs.GetInt ("total_coin") < 200 && PlayerPrefs.GetInt ("car_unlock2") != 2)
		{
			GameObject.FindWithTag ("insufficient_coin_board").GetComponent<TweenPosition>().PlayForward();
		}
		// A purchase only unlocks the car and leaves select_car unchanged. Because this is an
		// if/else-if, the unlock written here cannot also trigger the select branch in the same
		// click. For example, with 250 coins, the first click leaves 50 coins and car 2 unlocked,
		// and a second click selects it.
		if (PlayerPrefs.GetInt ("total_coin") >= 200 && PlayerPrefs.GetInt ("car_unlock2") != 2) {
			PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") - 200);
			GameObject.FindWithTag ("buy_100").GetComponent<UISprite>().spriteName = "select";
			GameObject.FindWithTag ("buy_100").GetComponent<UIButton>().normalSprite ="select";
			PlayerPrefs.SetInt ("car_unlock2", 2);
		} else if (PlayerPrefs.GetInt ("car_unlock2") == 2) {
			PlayerPrefs.SetInt ("select_car", 2);
			GameObject.FindWithTag ("buy_100").GetComponent<UISprite>().spriteName = "selected";
			GameObject.FindWithTag ("buy_100").GetComponent<UIButton>().normalSprite ="selected";
			GameObject.FindWithTag ("free_car").GetComponent<UISprite>().spriteName = "select";
			GameObject.FindWithTag ("free_car").GetComponent<UIButton>().normalSprite="select";
			
			
			if(PlayerPrefs.GetInt ("car_unlock3") == 3)
			{
				GameObject.FindWithTag ("buy_300").GetComponent<UISprite>().spriteName = "select";
				GameObject.FindWithTag ("buy_300").GetComponent<UIButton>().normalSprite ="select";
			}
			
			if(PlayerPrefs.GetInt ("car_unlock4") == 4)
			{
				GameObject.FindWithTag ("buy_500").GetComponent<UISprite>().spriteName = "select";
				GameObject.FindWithTag ("buy_500").GetComponent<UIButton>().normalSprite ="select";
			}
		}
	
	}
	
	public void Car3()
	{
		// Same buy-then-select flow as Car2, with a price of 400 and an unlock value of 3.
		if(PlayerPrefs.GetInt ("total_coin") < 400 && PlayerPrefs.GetInt ("car_unlock3") != 3)
		{
			GameObject.FindWithTag ("insufficient_coin_board").GetComponent<TweenPosition>().PlayForward();
		}
		
		if (PlayerPrefs.GetInt ("total_coin") >= 400 && PlayerPrefs.GetInt ("car_unlock3") != 3) {
			
			
			// For example, 500 coins become 100 and "car_unlock3" becomes 3.
			PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") - 400);
			GameObject.FindWithTag ("buy_300").GetComponent<UISprite>().spriteName = "select";
			GameObject.FindWithTag ("buy_300").GetComponent<UIButton>().normalSprite ="select";
			PlayerPrefs.SetInt ("car_unlock3", 3);
			
		} else if (PlayerPrefs.GetInt ("car_unlock3") == 3) {
			PlayerPrefs.SetInt ("select_car", 3);
			GameObject.FindWithTag ("buy_300").GetComponent<UISprite>().spriteName = "selected";
			GameObject.FindWithTag ("buy_300").GetComponent<UIButton>().normalSprite ="selected";
			GameObject.FindWithTag ("free_car").GetComponent<UISprite>().spriteName = "select";
			GameObject.FindWithTag ("free_car").GetComponent<UIButton>().normalSprite="select";
			
			if(PlayerPrefs.GetInt ("car_unlock4") == 4)
			{
				GameObject.FindWithTag ("buy_500").GetComponent<UISprite>().spriteName = "select";
				GameObject.FindWithTag ("buy_500").GetComponent<UIButton>().normalSprite ="select";
			}
						
			if(PlayerPrefs.GetInt ("car_unlock2") == 2)
			{
				GameObject.FindWithTag ("buy_100").GetComponent<UISprite>().spriteName = "select";
				GameObject.FindWithTag ("buy_100").GetComponent<UIButton>().normalSprite ="select";
			}
		}
		
	
	}
	
	public void Car4()
	{
		// Same flow again, with a price of 800 and an unlock value of 4.
		if(PlayerPrefs.GetInt ("total_coin") < 800 && PlayerPrefs.GetInt ("car_unlock4") != 4)
		{
			GameObject.FindWithTag ("insufficient_coin_board").GetComponent<TweenPosition>().PlayForward();
		}
		
		if (PlayerPrefs.GetInt ("total_coin") >= 800 && PlayerPrefs.GetInt ("car_unlock4") != 4) {
			
			

			PlayerPrefs.SetInt ("total_coin", PlayerPrefs.GetInt ("total_coin") - 800);
			GameObject.FindWithTag ("buy_500").GetComponent<UISprite>().spriteName = "select";
			GameObject.FindWithTag ("buy_500").GetComponent<UIButton>().normalSprite ="select";
			PlayerPrefs.SetInt ("car_unlock4", 4);

		} else if (PlayerPrefs.GetInt ("car_unlock4") == 4) {
			PlayerPrefs.SetInt ("select_car", 4);
			GameObject.FindWithTag ("buy_500").GetComponent<UISprite>().spriteName = "selected";
			GameObject.FindWithTag ("buy_500").GetComponent<UIButton>().normalSprite ="selected";
			GameObject.FindWithTag ("free_car").GetComponent<UISprite>().spriteName = "select";
			GameObject.FindWithTag ("free_car").GetComponent<UIButton>().normalSprite="select";
			
			if(PlayerPrefs.GetInt ("car_unlock3") == 3)
			{
				GameObject.FindWithTag ("buy_300").GetComponent<UISprite>().spriteName = "select";
				GameObject.FindWithTag ("buy_300").GetComponent<UIButton>().normalSprite ="select";
			}
			
			if(PlayerPrefs.GetInt ("car_unlock2") == 2)
			{
				GameObject.FindWithTag ("buy_100").GetComponent<UISprite>().spriteName = "select";
				GameObject.FindWithTag ("buy_100").GetComponent<UIButton>().normalSprite ="select";
			}
			
		}
		
		
	}
	

	
	
	public void BackToMenu()
	{
		// Loads by build index rather than by name, unlike the Escape handling in Update.
		SceneManager.LoadScene(0);
	}

	public void Buy()
	{

	}
	
	
	public void AppPurches()
	{
		SceneManager.LoadScene(29);
	}

	public void Play()
	{
		SceneManager.LoadScene(25);
	}
	
	public void Cancel()
	{
		// Reverses the tween that Car2, Car3 or Car4 played forward when the balance was too low.
		GameObject.FindWithTag ("insufficient_coin_board").GetComponent<TweenPosition>().PlayReverse();
	}


	
	public void FreeCar()
	{
		// The alpha tween is played together with the car's own panel; the other three handlers
		// follow the same pattern.
		upgradealpha.PlayForward();
		freeupgrade.PlayForward();
	}

	public void Truck()
	{
		upgradealpha.PlayForward();
		truckupgrade.PlayForward();
	}

	public void Monstor()
	{
		upgradealpha.PlayForward();
		monstorupgrade.PlayForward();
	}

	public void Tractor()
	{
		upgradealpha.PlayForward();
		tractorupgrade.PlayForward();
	}

	public void Cross()
	{
		// Reverses every panel whichever one was opened, so a single close button serves all four.
		upgradealpha.PlayReverse();
		freeupgrade.PlayReverse ();
		truckupgrade.PlayReverse();
		monstorupgrade.PlayReverse ();
		tractorupgrade.PlayReverse ();
	}

	public void ShopVideo()
	{
		// Only raises the flag; nothing in this class reads it, and Start clears it again.
		_shopVideo = true;
	}
	
	
}
