/*
 * Shows the stored coin total. Each Buy method adds a fixed amount to total_coin (100, 300, 500 or
 * 800), refreshes the label and sets the static _IAP_Video flag. Escape returns to CarShop, and
 * Play loads scene 25.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InAppPurches : MonoBehaviour 
{
	UILabel total_coin;
	public static bool _IAP_Video;
	// Use this for initialization

	void Start () 
	{
		// The flag is static, so it keeps its value across scene loads until this Start clears it
		// again.
		_IAP_Video = false;
		if (PlayerPrefs.GetString ("sound") == "on") 
		{
			this.GetComponent<AudioSource> ().Play ();
		}
			total_coin = GameObject.FindWithTag ("total_coins").GetComponent<UILabel>();
			total_coin.text = "" + PlayerPrefs.GetInt ("total_coin");
	
	
	}
	
	// Update is called once per frame
	void Update () 
	{
			if (Input.GetKeyDown (KeyCode.Escape)) 
			{
				SceneManager.LoadScene ("CarShop");
			}
	}



	public void Buy99()
	{
		PlayerPrefs.SetInt ("total_coin",PlayerPrefs.GetInt ("total_coin") +100);
		// The total is read back after the write, so the label shows the stored value.
		total_coin.text = "" + PlayerPrefs.GetInt ("total_coin");
		_IAP_Video = true;
	}


	public void Buy199()
	{
		PlayerPrefs.SetInt ("total_coin",PlayerPrefs.GetInt ("total_coin") +300);
		total_coin.text = "" + PlayerPrefs.GetInt ("total_coin");
		_IAP_Video = true;
	}
	public void Buy299()
	{
		PlayerPrefs.SetInt ("total_coin",PlayerPrefs.GetInt ("total_coin") +500);
		total_coin.text = "" + PlayerPrefs.GetInt ("total_coin");
		_IAP_Video = true;
	}
	public void Buy399()
	{
		PlayerPrefs.SetInt ("total_coin",PlayerPrefs.GetInt ("total_coin") +800);
		total_coin.text = "" + PlayerPrefs.GetInt ("total_coin");
		_IAP_Video = true;
	}
	public void Play()
	{
		SceneManager.LoadScene (25);
	}

}
