using UnityEngine;

public class Destroyer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Each call reschedules removal; the object still disappears roughly one second in.
		Destroy (gameObject, 1f);
	}
}
