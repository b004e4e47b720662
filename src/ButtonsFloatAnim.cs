/*
 * Sways this object with a sine wave while it drifts, turning back past x = 2.2 or -2.2. Setting
 * tubeBouncingTimeLeft, also reachable through the static instance, gives a wider sway until the
 * countdown ends.
 */
using UnityEngine;

public class ButtonsFloatAnim : MonoBehaviour {

	public float angle;
	public int rotateAmount = 15;
	public int rotateSpeed = 2;
	public float riseSpeed = 1;
	Vector3 wind = new Vector3(0.1f,0,0);
	private Vector3 vMove ;
	private bool isMovingRight = true;
	public static ButtonsFloatAnim instance;
	public float tubeBouncingTimeLeft ;

	// Use this for initialization
	void Start () {
		if (instance == null) {
			instance = this;
		}
		vMove = (wind + new Vector3(0, riseSpeed, 0));
	}
	
	// Update is called once per frame
	void Update () {
		// At exactly zero neither branch runs, so the starting values of 15 and 2 hold until a
		// countdown ends.
		if (tubeBouncingTimeLeft > 0) {
			tubeBouncingTimeLeft -= Time.deltaTime;
			rotateAmount = 18;
			rotateSpeed = 2;
		} else if (tubeBouncingTimeLeft < 0) {
			tubeBouncingTimeLeft = 0;
			rotateAmount = 12;
			rotateSpeed = 1;
		}
		if (isMovingRight) {
			angle = Mathf.Sin(Time.time * rotateSpeed) * rotateAmount;
			transform.eulerAngles = new Vector3(0, 0, angle);
			transform.position += vMove * Time.deltaTime;
			if (transform.position.x > 2.2f) { 
				isMovingRight = false;
			}
		} else {
			angle = Mathf.Sin(Time.time * rotateSpeed) * rotateAmount;
			transform.eulerAngles = new Vector3(0,0,angle);
			// Subtracting all of vMove also reverses the rise, so the object sinks while heading
			// left. Crossing from 2.2 to -2.2 at 0.1 per second takes 44 seconds.
			transform.position -= vMove * Time.deltaTime;
			if (transform.position.x < -2.2f) {
				isMovingRight = true;		
			}
			
		}

	
	}
}
