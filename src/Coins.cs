/*
 * Spins each coin, and while the magnet flag is on and the player is within 7 units, moves the
 * coin toward the player at 20 units per second. On contact it adds one to the run's coin count
 * and spawns effect and sound prefabs.
 */
using UnityEngine;

public class Coins : MonoBehaviour {

	public GameObject CoinCollectionEffect;
	public GameObject CoinCollectionSound;
	public Transform Player;

	public static bool AttractCoin = false;
	// Use this for initialization
	void Start () {

		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		AttractCoin = false;
		// Every coin's Start zeroes the shared counter.
		GameManager.CoinsCounter = 0;
		CoinCollectionSound = Resources.Load ("CoinSound") as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.Rotate (Vector3.up * 5f);
		float Distance = Vector3.Distance (transform.position, Player.transform.position);
		if (Distance <= 7 && AttractCoin) {
			transform.position = Vector3.MoveTowards (transform.position, Player.transform.position, Time.deltaTime * 20);
		}
	}

	void OnTriggerEnter(Collider col){
		if (col.tag == "Player") {
			GameManager.CoinsCounter += 1;
			Destroy (gameObject);
			Instantiate (CoinCollectionEffect, transform.position , transform.rotation);
			Instantiate (CoinCollectionSound, transform.position, transform.rotation);
		}
	}
}
