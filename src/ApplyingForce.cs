/*
 * Turns the object's horizontal position into a whole-meter distance and keeps the distance, coin
 * and best-distance labels current each physics step. Holding the right or left arrow key pushes
 * the Rigidbody2D. Start must find the three labels by tag before FixedUpdate writes to them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ApplyingForce : MonoBehaviour 
{
	public float speed;
	public GameObject path1,path2;
	string p1_mark,p2_mark,path_mark,player_name;
	float path_size,scor;
	Vector2 path1_position,path2_position;
	int player_current_pos;
	public int meter;
	int coin_count;
	UILabel score, coins ,high_score;


	// Use this for initialization
	void Start () 
	{
		print (transform.name);
		meter = 0;
		coin_count = 0;
		path_size = path1.GetComponent<Collider2D>().bounds.size.x;
		print (path_size);
		path1_position = path1.transform.localPosition;
		path2_position = path2.transform.localPosition;

		score = GameObject.FindWithTag ("endless_meter").GetComponent<UILabel>();
		coins = GameObject.FindWithTag ("endless_coin").GetComponent<UILabel> ();
		high_score = GameObject.FindWithTag ("endless_high").GetComponent<UILabel>();
	}
		

	void FixedUpdate()
	{

		// The cast truncates toward zero and the division below is integer division, so x = 12.7
		// gives 12, then meter = 12 / 5 = 2.
		player_current_pos = (int)transform.localPosition.x;

		// While distanceStop is set, meter keeps its last value, and EggCollider reads that field
		// as the final distance.
		if (!LevelEggCollider.distanceStop)
		{
			meter = player_current_pos/5;
			score.text = "" + meter + "m";
		}
		coins.text = "" + PlayerPrefs.GetInt ("total_coin");
		high_score.text = "" + PlayerPrefs.GetInt ("distance") + "m";


		if(Input.GetKey (KeyCode.RightArrow))
		{
			GetComponent<Rigidbody2D> ().AddForce (new Vector2 (speed*Time.deltaTime,0),ForceMode2D.Force);
		}
		if(Input.GetKey (KeyCode.LeftArrow))
		{
			GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-speed*Time.deltaTime,0),ForceMode2D.Force);
		}

	}
		 
	void  OnTriggerEnter2D(Collider2D coll)
	{

	}
}
