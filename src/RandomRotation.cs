using UnityEngine;

public class RandomRotation : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns 5 degrees per frame about the negative x axis, so speed follows frame rate.
		transform.Rotate (Vector3.left * 5);
	}
}
