using UnityEngine;

/// <summary>
/// Same sway-and-drift motion as the menu buttons, with the same 0.1 sideways wind added to the
/// movement vector.
/// </summary>
public class PlayFloatAnim : MonoBehaviour {

	public float angle;
	public int rotateAmount = 15;
	public int rotateSpeed = 2;
	public float riseSpeed = 1;
	Vector3 wind = new Vector3 (0.1f, 0, 0);
	private Vector3 vMove;
	private bool isMovingRight = true;
	public static PlayFloatAnim instance;
	public float tubeBouncingTimeLeft;

	// Use this for initialization
	void Start () {
		if (instance == null) {
			instance = this;
		}
		// The movement vector is fixed at Start, so later changes to riseSpeed have no effect.
		vMove = (wind + new Vector3 (0, riseSpeed, 0));
	}

	// Update is called once per frame
void Update () {
		// Positive bounce time gives a 18 degree, speed 2 sway; after it expires the sway drops to
		// 12 degrees at speed 1.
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
			angle = Mathf.Sin (Time.time * rotateSpeed) * rotateAmount;
			transform.eulerAngles = new Vector3 (0, 0, angle);
			transform.position += vMove * Time.deltaTime;
			// Subtracting vMove when moving left also reverses the vertical component, so the
			// button rises one way and sinks the other.
			if (transform.position.x > 2.2f) {
				isMovingRight = false;
			}
		} else {
			angle = Mathf.Sin (Time.time * rotateSpeed) * rotateAmount;
			transform.eulerAngles = new Vector3 (0, 0, angle);
			transform.position -= vMove * Time.deltaTime;
            if (transform.position.x < -2.2f)
            {
                isMovingRight = true;
            }	
		}
	
	}
}
