/*
 * Spinning pickup: on Player contact, it adds 100 to GameManager.CoinsCounter, sets the static
 * RewardRecieved and destroys itself. The effect and sound still spawn after Destroy, because
 * Unity defers destruction to the end of the frame.
 */
using UnityEngine;

public class Treasure : MonoBehaviour
{
	public GameObject CoinCollectionEffect;
	public GameObject collectSound;
	public Transform Player;
	public static bool RewardRecieved;

	void Start ()
	{
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		collectSound = Resources.Load ("TreasureCollectSound") as GameObject;
		
	}
	
	void Update ()
	{
		transform.Rotate (Vector3.up * 5);
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") {
			GameManager.CoinsCounter += 100;
			RewardRecieved = true;
			Destroy (gameObject);
			Instantiate (CoinCollectionEffect, transform.position, transform.rotation);
			Instantiate (collectSound, transform.position, transform.rotation);
		}
	}
}
