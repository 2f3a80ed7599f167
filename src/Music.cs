using UnityEngine;

public class Music : MonoBehaviour
{
	private static Music musicIns;
	// Use this for initialization
	void Awake ()
	{
		if (Application.loadedLevel == 0) {
			DontDestroyOnLoad (transform.gameObject);
			if (musicIns == null) {
				musicIns = this;
			} else {
				DestroyObject (gameObject);
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Application.loadedLevel >= 3 && Application.loadedLevel < 18) {
			DestroyObject (gameObject);
		}
	}
}
