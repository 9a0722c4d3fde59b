/*
 * Spawns the chosen car and the first bomb at this object's position when the scene loads. If
 * RESUME is 1, it first moves path1 and path2 to their saved x positions. After spawning, it makes
 * the car and bomb kinematic, freezes the car's rotation and turns the tyres into triggers. It
 * then places both at the saved player_position. CollectCoin releases these settings after two
 * seconds in scene 26.
 */
using UnityEngine;

public class CarGenerate : MonoBehaviour 
{
	public GameObject[]cars,bombs;
	public int car_no;
	Vector3 path1_pos,path2_pos;
	public Rigidbody2D[] rb;
	Vector3 vec;
	public static bool isTouchEnable;
	float aa;

	void  Awake ()
	{
		vec = transform.position;
		isTouchEnable = true;
		aa = 0;

		if (PlayerPrefs.GetInt ("RESUME") == 1) 
		{
			GameObject.Find ("path1").transform.position = new Vector3 (PlayerPrefs.GetFloat ("path1_x"),GameObject. Find ("path1").transform.position.y, GameObject. Find ("path1").transform.position.z);
			GameObject.Find ("path2").transform.position =new Vector3 (PlayerPrefs.GetFloat ("path2_x"),GameObject. Find ("path2").transform.position.y, GameObject. Find ("path2").transform.position.z);
		}

		// select_car values 0 and 1 both give index 0, and any other value n gives n - 1, so 3
		// selects cars[2].
		if(PlayerPrefs.GetInt ("select_car") == 0)
		{
			car_no = 0;
		}

		else
		{
			car_no = PlayerPrefs.GetInt ("select_car") - 1;
		}

		vec = transform.position;
		if(PlayerPrefs.GetInt ("RESUME") == 1)
		{
			// The tag and name lookups below find only the objects created by these two calls, so
			// the instantiation must come first.
			Instantiate (cars[car_no],vec,Quaternion.identity);
			Instantiate(bombs[0],GameObject.FindWithTag("bomb_born").transform.position,Quaternion.identity);
			GameObject.FindWithTag ("playercar").GetComponent<Rigidbody2D>().isKinematic = true;
			GameObject.FindWithTag ("bombing").GetComponent<Rigidbody2D>().isKinematic = true;
			GameObject.FindWithTag ("playercar").GetComponent<Rigidbody2D>().freezeRotation = true;
			GameObject.Find ("back_tyre").GetComponent<Collider2D>().isTrigger = true;
		GameObject.Find ("front_tyre").GetComponent<Collider2D>().isTrigger = true;
			// The bomb goes 0.5 behind the saved car x and one unit higher than the car (y + 4
			// against y + 3).
			GameObject.FindWithTag ("bombing").transform.position = new Vector3 (PlayerPrefs.GetFloat ("player_position") -0.5f,transform.position.y+4f,transform.position.z);
			GameObject.FindWithTag ("playercar").transform.position = new Vector3 (PlayerPrefs.GetFloat ("player_position"),transform.position.y+3f,transform.position.z);
		}
		else
		{
			Instantiate (cars[car_no],vec,Quaternion.identity);
			Instantiate(bombs[0],GameObject.FindWithTag("bomb_born").transform.position,Quaternion.identity);

		}
	}

	void Start () 
	{
		LevelDestroy.coining_invisible = false;

	}




}
