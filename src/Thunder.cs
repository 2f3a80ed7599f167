using UnityEngine;

public class Thunder : MonoBehaviour
{

	public GameObject ThunderEffect;
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate (Vector3.up * 5);
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") {
			CharacterMovement.SpeedUp = true;
			Destroy (gameObject);
			Instantiate (ThunderEffect, transform.position, transform.rotation);
		}
	}
}
