/*
 * Spinning pickup: when the Player enters its trigger, it sets the static Coins.AttractCoin,
 * spawns the "pickUpSound" resource and destroys itself.
 */
using UnityEngine;

public class Magnit : MonoBehaviour
{
	public GameObject MagnitPickupSound; 
	// Use this for initialization
	void Start ()
	{
		MagnitPickupSound = Resources.Load ("pickUpSound") as GameObject;
	}

	void Update ()
	{
		transform.Rotate (Vector3.forward * 5);
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") {
			Coins.AttractCoin = true;
			Instantiate (MagnitPickupSound, transform.position, transform.rotation);
			Destroy (gameObject);
		}
	}
}
