using UnityEngine;

public class CoinAudio : MonoBehaviour 
{
	AudioSource audios;
	// Use this for initialization

	void Start () 
	{
		audios = GetComponent<AudioSource> ();
	}

	// Update is called once per frame
	void Update () 
	{
	
	}


	void  OnCollisionEnter2D(Collision2D coll)
	{
		// Sound plays only when the stored setting is exactly "on".
		if(PlayerPrefs.GetString("sound") == "on")
		{
			audios.Play ();
		}
	}
}
