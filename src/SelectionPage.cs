using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Mode choice. PlayerPrefs "mode" is 1 for normal and 2 for expert levels.
/// </summary>
public class SelectionPage : MonoBehaviour {

	public void Normal()
	{
		PlayerPrefs.SetInt ("mode", 1);
		SceneManager.LoadScene (27);
	}

	public void Expert()
	{
		PlayerPrefs.SetInt ("mode", 2);
		SceneManager.LoadScene (30);
	}

	public void Endless()
	{
		SceneManager.LoadScene (26);
	}

	public void Home()
	{
		SceneManager.LoadScene (0);
	}
}
