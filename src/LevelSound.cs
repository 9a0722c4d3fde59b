/*
 * Plays the scene's audio when the saved sound setting is "on". In mode 1, once more than 12
 * levels are complete, it jumps the scroll view to a fixed x offset. Back and Home load scenes 25
 * and 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSound : MonoBehaviour {

	public UIScrollView _MyScroll;
	Vector3 _vec;

	void Start () 
	{

		if (PlayerPrefs.GetString ("sound") == "on") 			
		{			
			GetComponent<AudioSource> ().Play ();
		}

		if (PlayerPrefs.GetInt ("mode") == 1) 			
		{

			// The whole anchored position is read so that only x changes, and y keeps its current
			// value when written back.
			_vec = _MyScroll.GetComponent<RectTransform>().anchoredPosition;

			if (PlayerPrefs.GetInt ("complete_level") > 12) 			
			{
				_vec.x = -8263;
				_MyScroll.GetComponent<RectTransform> ().anchoredPosition = _vec;		
			}

		}
			

	}

	void Update () 
	{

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
