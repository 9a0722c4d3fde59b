/*
 * Keeps one login object alive across scene loads. Its first Start activates Play Games and
 * authenticates, and the callback stores the outcome in isConnected and logName. Update copies the
 * inspector toggle into the static _debug flag, which OnGUI checks before drawing the status
 * labels.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Google play games service. Login script
/// </summary>
public class vGPGS_LoginScript : MonoBehaviour {
	public static vGPGS_LoginScript _vGPGSInstance;
	public static string leaderBoardId = "LEADERBOARD_ID_PLACEHOLDER";
	//MAIN VARS
	public static bool startAuth = true;
	/// <summary>
	/// Play Services Debugers Toggle //
	/// </summary>
	public bool DebugPlayServices;
	public static bool _debug;
	public static bool isConnected;

	void Awake()
	{
		// A later copy is destroyed immediately, so only the first instance survives and runs its
		// Start.
		if (_vGPGSInstance) {
			DestroyImmediate (this.gameObject);
		} else {
			DontDestroyOnLoad (this.gameObject);
			_vGPGSInstance = this;
		}
	}

	// Use this for initialization
	void Start () {
		if(startAuth)
		{
			// Cleared before authenticating, so login is attempted at most once per run even
			// though the field is static.
			startAuth = false;
			PlayGamesPlatform.Activate();
			if(!Social.localUser.authenticated)
			{
				logName = "Authenticating";
				Social.localUser.Authenticate( delegate(bool success){ 
					if(success)
					{
						isConnected = success;
						logName = "LogIn Successful : "+Social.localUser.userName;
					}
					else
					{
						logName = "LogIn UnSuccessful";
						isConnected = success;
					}
				});
				
			}
		}


	}
	
	// Update is called once per frame
	void Update () 
	{
		// Copied every frame, so toggling DebugPlayServices in the inspector takes effect at once.
		_debug = DebugPlayServices;
	}
	static string logName;
	void OnGUI()
	{
		if(_debug)
		{
			// The labels are stacked from 75 to 95 percent of screen height in steps of 5 percent,
			// each 10 percent of the height tall and half the width wide.
			GUI.Label(new Rect(0.1f * Screen.width, 0.75f * Screen.height, 0.5f * Screen.width , 0.1f * Screen.height) , logName );
			GUI.Label(new Rect(0.1f * Screen.width, 0.8f * Screen.height, 0.5f * Screen.width , 0.1f * Screen.height) , _GoogleService._scoreSubmit );
			GUI.Label(new Rect(0.1f * Screen.width, 0.85f * Screen.height, 0.5f * Screen.width , 0.1f * Screen.height) , _GoogleService._unlockAch );
			GUI.Label(new Rect(0.1f * Screen.width, 0.9f * Screen.height, 0.5f * Screen.width , 0.1f * Screen.height) , _GoogleService._showlockedAch );
			GUI.Label(new Rect(0.1f * Screen.width, 0.95f * Screen.height, 0.5f * Screen.width , 0.1f * Screen.height) , _GoogleService._incAch );
			
		}
	}


}
