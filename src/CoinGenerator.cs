/*
 * Places coins ahead of the playercar. Each Update with coins still owed places one coin at y 4.
 * When the last coin placed has been destroyed, a new batch of 1 to 3 coins is drawn.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoinGenerator : MonoBehaviour 
{
	List<GameObject> list = new List<GameObject>();

	GameObject player;
	Vector3 player_pos;

	int  coin_quantity;
	public GameObject coin_quantityprefab;
	float delay_time;
	float gap;
	GameObject coin_duplicate;
	Vector3 coin_pos;
	GameObject clon_indicate;


	void Start () 
	{
		gap = 0;
		player = GameObject.FindWithTag ("playercar");
		delay_time = 0.05f;
		coin_quantity = 1;
		list = new List<GameObject>();
	}
		

	void Update () 
	{
		player_pos = player.transform.localPosition;
			if (coin_quantity > 0) 
			{
				// The x offset shrinks as the count falls, so a batch of 3 lands at player x + 18,
				// + 17 and + 16.
				coin_duplicate = Instantiate (coin_quantityprefab,new Vector3 (player_pos.x + 15 + coin_quantity, 4, 0), Quaternion.identity);
				coin_quantity--;
			}


		
		if (coin_duplicate == null) 
		{
			// The integer Random.Range excludes its upper bound, so this gives 1, 2 or 3.
			coin_quantity = Random.Range (1, 4);

		}
		if(list.Count > 0)
		{
		}
		
	}



}
