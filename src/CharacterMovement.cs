/*
 * Moves the player forward each frame once GameManager.StartGame is set. It steers by tilt or by
 * on-screen buttons, depending on which controller flag GameManager holds. It also counts down the
 * speed boost and the shield, whose static flags are set elsewhere and cleared here when time runs
 * out.
 */
using UnityEngine;
using TouchControlsKit;
public class CharacterMovement : MonoBehaviour {

	public float Speed;
	public float RotAngle;
	public Vector3 rot;
	public static bool ShieldOn = false;
	private float shieldOnTimer;
	public GameObject ThunderEffect;
	public GameObject ShieldEffect;
	public GameObject CollisionDetector;
	public Animator Anim;
	public GameObject CamMain;
	public GameObject FinishCam;

	public static bool SpeedUp = false;
	public float SpeedUpTimer = 5f;
	private bool secondCam;
	// Use this for initialization
	void Start () {
		GameManager.MissionComplete = false;
		GameManager.StartGame = false;
		ThunderEffect.SetActive (false);
		ShieldEffect.SetActive (false);
		CollisionDetector.SetActive (true);
		Anim.SetBool ("Dive", false);
		// Static fields keep their values across scene loads, so Start clears them for a fresh
		// run.
		ShieldOn = false;
		secondCam = false;
		SpeedUpTimer = 5f;
		SpeedUp = false;
		CamMain.SetActive (true);
		FinishCam.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager.StartGame) {
			if (!secondCam) {
				transform.Translate (Vector3.forward * Time.deltaTime * Speed);
			}
			if (GameManager.TiltSelected) {
			// Steering applies only while rot.z is within ±45. Each step is a Lerp from rot.z
			// toward rot.z ∓ 12, so with rot.z at 0 and Time.deltaTime*RotAngle at 0.5, the yaw
			// step is -6 or +6 degrees.
			if (rot.z >= -45 && rot.z <=45) {
				if (Input.acceleration.x < -.1f) {
					
					transform.Rotate (0f, Mathf.Lerp (rot.z, rot.z - 12, Time.deltaTime * RotAngle), 0f);
				} else if (Input.acceleration.x > .1f) {
					
					transform.Rotate (0f, Mathf.Lerp (rot.z, rot.z + 12, Time.deltaTime * RotAngle), 0f);
				} else if (Input.acceleration.x <= .1f) {
					if (Input.acceleration.x >= -.1f) {
						transform.Rotate (0f, rot.z, 0f);
					}
				}
			}
		}
			if (GameManager.ButtonsSelected) {
				if (rot.z >= -45 && rot.z <=45) {
				if (TouchControlsKit.InputManager.GetButton("Left")){
					Anim.SetBool ("Left", true);
					transform.Rotate (0f, Mathf.Lerp (rot.z, rot.z - 12, Time.deltaTime * RotAngle), 0f);
				} else {
					Anim.SetBool ("Left", false);
				}
				if (TouchControlsKit.InputManager.GetButton("Right")){
					Anim.SetBool ("Right", true);
					transform.Rotate (0f, Mathf.Lerp (rot.z, rot.z + 12, Time.deltaTime * RotAngle), 0f);
				} else {
					Anim.SetBool ("Right", false);
				}
				

			}
		}
			// Speed is overwritten every frame: boosted 10 or 6, normal 8 or 4.75. The higher
			// value of each pair applies at build index 3.
			if (SpeedUp) {
				if (Application.loadedLevel == 3) {
					Speed = 10;
				} else {
					Speed = 6;
				}
				ThunderEffect.SetActive (true);
				SpeedUpTimer -= Time.deltaTime;
				if (SpeedUpTimer <= 0) {
					SpeedUp = false;
				}
			} else if (!SpeedUp) {
				if (Application.loadedLevel == 3) {
					Speed = 8;
				} else {
					Speed = 4.75f;
				}
				ThunderEffect.SetActive (false);
				// The timer is reset while idle, so each new boost gets a full 5 seconds; the
				// shield likewise gets 8.
				SpeedUpTimer = 5f;
			}
			if (ShieldOn) {
				shieldOnTimer -= Time.deltaTime;
				ShieldEffect.SetActive (true);
				if (shieldOnTimer <= 0) {
					ShieldOn = false;
				}
			} else if (!ShieldOn) {
				ShieldEffect.SetActive (false);
				shieldOnTimer = 8f;
			}
	}
	}

	/// <summary>
	/// Pool marks completion for GameManager. Dive hides the detector object, swaps to the finish
	/// camera and sets secondCam, which stops forward translation in Update.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if (col.tag == "Pool") {
			GameManager.MissionComplete = true;
		} else if (col.tag == "Dive") {
			Anim.SetBool ("Dive",true);
			CollisionDetector.SetActive (false);
			CamMain.SetActive (false);
			FinishCam.SetActive (true);
			secondCam = true;
		}
	}
}
