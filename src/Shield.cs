using UnityEngine;

public class Shield : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		CharacterMovement.ShieldOn = false;
	}

	// Update is called once per frame
	void Update ()
	{
		transform.Rotate (Vector3.back * 5);
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") {
			CharacterMovement.ShieldOn = true;
			Destroy (gameObject);
		}
	}
}
