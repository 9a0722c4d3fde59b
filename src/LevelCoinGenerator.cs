/*
 * Spawns collectible coins ahead of or behind the player car while the level runs. A coin appears
 * only when the level being played is the furthest one unlocked: complete_level must equal the
 * scene build index in mode 1, or complete_Expert_level must equal select_level in mode 2.
 * Spawning stops once LevelDestroy sets coining_invisible at level end.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelCoinGenerator : MonoBehaviour {
	private GameObject player;
	private Vector2 player_pos;
	/// <summary>
	/// Spawn counter. Each spawn uses it as an x offset and then decrements it, and spawning stops
	/// below zero.
	/// </summary>
	private int coin_quantity;
	public GameObject coin_quantityprefab;
	private float gap;
	private GameObject coin_duplicate;
	private Vector3 coin_pos;
	private GameObject clon_indicate;

	private GameObject playercar;

	// Use this for initialization
	void Start () {

		gap = 0f;

		print(PlayerPrefs.GetInt ("complete_level"));

		playercar = GameObject.FindWithTag ("playercar");
	}
	// Update is called once per frame
	void Update () {
		if (LevelCameraMoving.loading_wait == true) {
			player_pos = playercar.transform.localPosition;

			if (PlayerPrefs.GetInt ("mode") == 1) {

				if ((PlayerPrefs.GetInt ("complete_level") == SceneManager.GetActiveScene ().buildIndex)
					&& LevelDestroy.coining_invisible == false) {


					// Trace: with coin_quantity at 0, one coin spawns at player x - 6 (listed
					// levels) or x + 6, and the counter drops to -1, which ends spawning.
					if (coin_quantity >= 0) {

						switch (PlayerPrefs.GetInt ("select_level")) {


						case 4:
						case 6:
						case 9:
						case 20:
						case 23:
						case 24:
						case 14:
							coin_duplicate = Instantiate (coin_quantityprefab, new Vector3 (player_pos.x - 6 + coin_quantity, 3f, 0f), Quaternion.identity);
							coin_quantity = coin_quantity - 1;

							break;

						default:

							coin_duplicate = Instantiate (coin_quantityprefab, new Vector3 (player_pos.x + 6 + coin_quantity, 3f, 0f), Quaternion.identity);
							coin_quantity = coin_quantity - 1;

							break;
						}
					}
					

				}


			}

			if (PlayerPrefs.GetInt ("mode") == 2) {

				if ((PlayerPrefs.GetInt ("complete_Expert_level") == PlayerPrefs.GetInt ("select_level"))
					&& LevelDestroy.coining_invisible == false) {

					if (coin_quantity >= 0) {

						switch(PlayerPrefs.GetInt("select_level"))
						{


						case 2:
						case 3:
						case 7:
						case 10:
							coin_duplicate = Instantiate (coin_quantityprefab, new Vector3 (player_pos.x - 10 + coin_quantity, 3f, -0.5f), Quaternion.identity);
							coin_quantity = coin_quantity - 1;

							break;

						default:

							coin_duplicate = Instantiate (coin_quantityprefab, new Vector3 (player_pos.x + 10 + coin_quantity, 3f, -0.5f), Quaternion.identity);
							coin_quantity = coin_quantity - 1;

							break;
						}
					}

				}
			}


			// Unity's null check is also true once the last spawned coin is destroyed.
			// Random.Range with int arguments excludes its upper bound, so this always yields 1.
			// That re-arms spawning: coins appear at offsets 1 and then 0 on the next two frames.
			if (coin_duplicate == null) {
				coin_quantity = Random.Range (1, 2);
			}


		}
	} //update
} // class
