/*
 * Knocks an obstacle up and back when the character hits it, spending a life and raising the
 * broken-screen flag unless the shield is on.
 */
using UnityEngine;

public class Barriers : MonoBehaviour {

	public Rigidbody rb;
	public static bool BrokeScreen = false;
	public GameObject HitEffect;
	public GameObject CollisionEffect;
	// Use this for initialization
	void Start () {
	rb = GetComponent<Rigidbody>();
		// Each barrier's Start resets the shared life count to 3.
		GameManager.LivesCounter = 3;
		CollisionEffect = Resources.Load ("CollisionSound") as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Character") {
			if (!CharacterMovement.ShieldOn) {
				GameManager.LivesCounter--;
				// GameManager reads this flag to show the broken-glass filter.
				BrokeScreen = true;
			}
		
			Instantiate (CollisionEffect, transform.position, transform.rotation);
			rb.AddForce (Vector3.up * 200, ForceMode.Impulse);
			rb.AddForce (Vector3.back * 150, ForceMode.Impulse);
		}
	}
}
