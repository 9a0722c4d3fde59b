/*
 * Runs the level-select screen. Start grants a one-time bonus of 10 coins and removes the lock
 * objects for unlocked levels, using complete_level in mode 1 and complete_Expert_level in mode 2.
 * In mode 1, Update snaps the scroll view between two pages and swaps the page-indicator sprites.
 * SelectLevels loads an unlocked level asynchronously, and OnGUI covers the screen while that load
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GoToLevels : MonoBehaviour 
{
	int level_no;

	bool get_pos;
	UISprite fill_bullet;
	UISprite unfill_bullet;
	RectTransform my_scroll;
	UIPanel my_scroll_panel;
	float anchor_pos;
	public Font myfont;
	AsyncOperation loading;

	// Use this for initialization
	void Start () 
	{
		// Clearing RESUME makes CarGenerate take its fresh-spawn path for any level started from
		// here.
		PlayerPrefs.SetInt ("RESUME", 0);

		if(PlayerPrefs.GetInt ("mode") == 1)
		{
			fill_bullet = GameObject.FindWithTag ("fill_bullet").GetComponent<UISprite> ();
			unfill_bullet = GameObject.FindWithTag ("unfill_bullet").GetComponent<UISprite> ();
			my_scroll = GameObject.FindWithTag ("my_scroll").GetComponent<RectTransform> ();
			my_scroll_panel = GameObject.FindWithTag ("my_scroll").GetComponent<UIPanel> ();
			anchor_pos = GameObject.FindWithTag ("my_scroll").GetComponent<RectTransform> ().anchoredPosition.x;
			// coins will add first time competion of the particular level
			if(PlayerPrefs.GetInt ("complete_level") == 0)
			{
				
				// Setting the counter to 1 both records that the bonus was paid and unlocks level
				// 1, so the 10 coins are added only once.
				PlayerPrefs.SetInt ("total_coin",PlayerPrefs.GetInt ("total_coin") + 10);
				PlayerPrefs.SetInt ("complete_level",1);
			}

			// For example, complete_level 4 destroys lock2, lock3 and lock4; level 1 never has its
			// lock looked up.
			for (int level = 2; level <= PlayerPrefs.GetInt ("complete_level"); level++) 
			{

	
				Destroy (GameObject.Find ("lock" + level));
			}

		}
		
		if(PlayerPrefs.GetInt ("mode") == 2)
		{
			// coins will add first time competion of the particular level
			if(PlayerPrefs.GetInt ("complete_Expert_level") == 0)
			{

				PlayerPrefs.SetInt ("total_coin",PlayerPrefs.GetInt ("total_coin") + 10);
				PlayerPrefs.SetInt ("complete_Expert_level",1);
			}

			for (int level = 2; level <= PlayerPrefs.GetInt ("complete_Expert_level"); level++) 
			{

				Destroy (GameObject.Find ("lock" + level));
			}
		}


	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			SceneManager.LoadScene ("Selection_page");
		}

		if(PlayerPrefs.GetInt ("mode") == 1)
		{
			anchor_pos = my_scroll.anchoredPosition.x;
			// This is an exact float comparison, so the sprites swap only when the scroll rests
			// exactly on a snap position.
			if(anchor_pos == -6683)
			{
				fill_bullet.spriteName = "fill level button"; 
				unfill_bullet.spriteName = "level button"; 
			}
			if(anchor_pos == -8275)
			{
				unfill_bullet.spriteName = "fill level button"; 
				fill_bullet.spriteName = "level button"; 
			}

			if (!get_pos) 
			{


				// get_pos records which page is current. On the first page, passing -7036 snaps to
				// -8275. On the second page, anything right of -7856 snaps back to -6683. The gap
				// between the two thresholds keeps the view from flipping back and forth.
				if (anchor_pos < -7036f) {
			
					my_scroll.anchoredPosition = new Vector2 (-8275f, 501f);
					my_scroll_panel.clipOffset = new Vector2 (1591f, 0f);
					get_pos = true;

				}

			} else if (get_pos && anchor_pos > - 7856f) {
			
				my_scroll.anchoredPosition = new Vector2 (-6683f, 501f);
				my_scroll_panel.clipOffset = new Vector2 (-11f, 0f);
				get_pos = false;

			}
		}
	}




	public void SelectLevels()
	{
		// The button's name must be an integer, such as "7", or int.Parse throws a
		// FormatException.
		level_no = int.Parse(transform.gameObject.name);

		if(PlayerPrefs.GetInt ("mode") == 1)
		{
			// select_level is saved even when the level is still locked and no load starts.
			PlayerPrefs.SetInt ("select_level",level_no);
			if(level_no <= PlayerPrefs.GetInt ("complete_level") )
			{
				loading = SceneManager.LoadSceneAsync (level_no);
			}
		}
		if(PlayerPrefs.GetInt ("mode") == 2)
		{
			PlayerPrefs.SetInt ("select_level",level_no);
			// Expert build indices are offset by 30, so expert level 3 loads scene 33.
			int expLevel = level_no + 30;
			if(level_no <= PlayerPrefs.GetInt ("complete_Expert_level") )
			{
				loading = SceneManager.LoadSceneAsync (expLevel);
			}
		}
	}


	void OnGUI()
	{
		// loading is assigned only when a load starts, so the overlay appears only after an
		// unlocked level is picked.
		if (loading != null)
		{
			GUI.skin.font = myfont;
			GUI.skin.button.fontSize = Screen.width / 10;
			GUI.Button (new Rect (0, 0, Screen.width, Screen.height), "Loading...");
		}
	}





	public void Back()
	{
		SceneManager.LoadScene (25);
	}
	public void Home()
	{
		SceneManager.LoadScene (0);
	}


}
