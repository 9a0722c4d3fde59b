/*
 * SelectNextLevel moves on by mode. Mode 1 saves and loads the next build index. Mode 2 raises
 * select_level and loads the next build index while the new value is below 13; otherwise it loads
 * scene 30.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Facts : MonoBehaviour 
{
	public UISprite fact;
	int fact_no;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void ShareOnFacebook()
	{
	}
	public void SelectNextLevel()
	{
		if(PlayerPrefs.GetInt ("mode") == 1)
		{
			int select_level = SceneManager.GetActiveScene ().buildIndex+1;
			PlayerPrefs.SetInt ("select_level",select_level);
			SceneManager.LoadScene (select_level);
		}
		if(PlayerPrefs.GetInt ("mode") == 2)
		{
			int next_level = PlayerPrefs.GetInt ("select_level")+1;
			print (next_level);
			// For example, select_level 12 becomes 13, which fails this test and loads scene 30.
			if(next_level < 13)
			{
				PlayerPrefs.SetInt ("select_level",next_level);
				SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex+1);
			}

			else
			{
				SceneManager.LoadScene (30);
			}
		}
	}



}
