using UnityEngine;

public class CollisionDetection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerExit(Collider col){
		if (col.tag == "Slide") {
			GameManager.MissionFailed = true;
		}
	}
	void OnTriggerStay(Collider col){
		if (col.tag == "Slide") {
			GameManager.MissionFailed = false;
		}

	}
}
