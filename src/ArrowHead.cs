/*
 * Handles what happens when the head of a fired arrow enters a 2D trigger. Reaching a boundary or
 * destroyer collider costs a life. Water plays a splash and lets the arrow keep flying. Any other
 * contact spends the arrow and resolves the struck object by its name. Spending the arrow asks the
 * bow controller for a new one and destroys the arrow's root object, which Start takes from the
 * parent transform. Lives and score are static DataManager fields that other code also reads, and
 * GameManager checks the life count after each handled trigger.
 */
using UnityEngine;

public class ArrowHead : MonoBehaviour {

	/// <summary>
	/// Prefab spawned at the head's position on each water contact; every copy is removed after 0.3
	/// seconds.
	/// </summary>
	public GameObject WaterSplashEffect;
	string collisionName;
	/// <summary>
	/// The arrow's root object, destroyed when the arrow is spent. Start fills it from the parent
	/// transform, so this component is expected to sit on a child of the arrow.
	/// </summary>
	Transform arrowTransform;
	// Set once the arrow is spent, so later contacts in the same physics step, before the
	// deferred Destroy takes effect, change nothing.
	bool arrowSpent;
	/// <summary>
	/// Asked for a fresh arrow each time this one is spent, just before the current root is
	/// destroyed.
	/// </summary>
	public BowController bowControllerComponent;
	public Sprite[] plusScore;
	public AudioClip balloonBlast, bombBlast, powerBalloonBlast;
	public GameObject ArrowPlus2, duckFallDown, powerDuckFallDown, dangerDuckFallDown;
	/// <summary>
	/// Death effects for each fish and dolphin kind. The one matching the struck object's name is
	/// spawned at the head's x and y on the z = 0 plane and removed after one second.
	/// </summary>
	public GameObject firstFishDie;
	public GameObject redFishDie;
	public GameObject secondFishDie;
	public GameObject thirdFishDie;
	public GameObject firstFishFromLeftDie;
	public GameObject secondFishFromLeftDie;
	public GameObject thirdFishFromLeftDie;
	public GameObject specialFishFromLeftDie;
	public GameObject specialFishFromRightDie;
	public GameObject dolphinDie;
	public GameObject dolphinFromRightDie;
	/// <summary>
	/// The point popups and life indicators are each spawned at the hit point and last one second.
	/// </summary>
	public GameObject canvas, FivePoints, TenPoints, FifteenPoints, lifes, lifeLoss;
	/// <summary>
	/// Only blood is spawned in this class; it appears on every life, obstacle, fish and dolphin
	/// hit and lasts two seconds.
	/// </summary>
	public GameObject SparkEffect, PowerDuckSparkEffect, DangerDuckSparkEffect, blood;

	// Use this for initialization
	void Start () {
		// The field is private and not serialized, so on a fresh instance it is null here and the
		// parent is taken.
		if (arrowTransform == null) {
			arrowTransform = transform.parent;
		}
	}

	/// <summary>
	/// Unity calls this for each trigger collider the head enters. The branch taken depends only on
	/// the other object's exact, case-sensitive name.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other) {
		// Returning here also skips the CheckLifesNumber call at the end.
		if (arrowSpent) {
			return;
		}
		// Boundary and destroyer colliders mean the arrow left play without hitting anything. Here
		// the life count is decremented without any range check, unlike the obstacle branch, which
		// only decrements from 1 through 3.
		if (other.gameObject.name == "HorizontalColliderTopPanel"
		    || other.gameObject.name == "VerticleColliderSidePanel"
		    || other.gameObject.name == "HorizontalColliderBottomPanel"
		    || other.gameObject.name == "VerticleColliderLeftSidePanel"
		    || other.gameObject.name == "TopColliderPanel"
		    || other.gameObject.name == "LeftColliderPanel"
		    || other.gameObject.name == "RightColliderPanel"
		    || other.gameObject.name == "BottomColliderPanel"
		    || other.gameObject.name == "DuckDestroyer"
		    || other.gameObject.name == "DuckDestroyerRightSide"
		    || other.gameObject.name == "DieDuckDestroyer") {
			DataManager.NumberOfLifes--;

			// The root is captured, a replacement is requested, and only then is the root
			// destroyed. Destroy is deferred, so the rest of this call still runs even though the
			// head goes with its root.
			GameObject currentArrow = arrowTransform.gameObject;
			bowControllerComponent.CreateArrow();
			Destroy (currentArrow);
			arrowSpent = true;
		}
		else if (other.gameObject.name == "WaterSplash") {
			// Water is the only contact that does not spend the arrow, so one arrow can splash on
			// several water triggers in a flight.
			GameObject splash = Instantiate (WaterSplashEffect, transform.position, Quaternion.identity) as GameObject;
			Destroy (splash, 0.3f);
		}
		else {
			// Every remaining collider spends the arrow first, whatever it is; the name checks
			// below only choose the reward or penalty.
			GameObject currentArrow = arrowTransform.gameObject;
			bowControllerComponent.CreateArrow();
			Destroy (currentArrow);
			arrowSpent = true;

			// "(Clone)" is the suffix Unity gives instantiated copies, so only spawned objects
			// match these names. A life pickup restores one life only while lives are at most 2: 2
			// becomes 3, while 3 stays 3. The pickup is removed in both cases.
			if (other.gameObject.name == "Life(Clone)") {
				GameObject bloodEffect = Instantiate (blood, transform.position, Quaternion.identity) as GameObject;
				Destroy (bloodEffect, 2f);
				if (DataManager.NumberOfLifes <= 2) {
					// The indicator is placed on z = 0 whatever depth the head is at, while blood
					// uses the head's full position.
					GameObject life = Instantiate (lifes, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (life, 1f);
					DataManager.NumberOfLifes++;
				}
				Destroy (other.gameObject);
			}
			else if (other.gameObject.name == "Obstacle(Clone)") {
				GameObject bloodEffect = Instantiate (blood, transform.position, Quaternion.identity) as GameObject;
				Destroy (bloodEffect, 2f);
				// An obstacle takes a life only when lives are between 1 and 3: 1 becomes 0, while
				// 0 or 4 stay unchanged. The obstacle is removed and the red fish effect plays
				// either way.
				if (DataManager.NumberOfLifes <= 3 && DataManager.NumberOfLifes >= 1) {
					GameObject life = Instantiate (lifeLoss, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (life, 1f);
					DataManager.NumberOfLifes--;
				}
				Destroy (other.gameObject);
				GameObject redFish = Instantiate (redFishDie, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
				Destroy (redFish, 1f);
			}
			else if (other.gameObject.name == "FirstFish(Clone)") {
				GameObject bloodEffect = Instantiate (blood, transform.position, Quaternion.identity) as GameObject;
				Destroy (bloodEffect, 2f);

				// The score depends on where the head is when it hits, not on the fish kind. An x
				// at or below -3 gives 15, an x from -3 to 3 gives 10, and an x above 3 gives 5.
				// At exactly -3 the first test wins and gives 15; at exactly 3 the middle band
				// gives 10; at 4.2 the last band gives 5.
				if (transform.position.x <= -3) {
					GameObject score = Instantiate (FifteenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 15;
				} else if (transform.position.x >= -3 && transform.position.x <= 3) {
					GameObject score = Instantiate (TenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 10;
				} else if (transform.position.x > 3) {
					GameObject score = Instantiate (FivePoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 5;
				}
				// The death effect appears at the hit point, not at the fish's own position, and
				// the fish is removed after scoring.
				GameObject firstFish = Instantiate(firstFishDie, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
				Destroy(firstFish, 1f);
				Destroy (other.gameObject);
			}
			else if (other.gameObject.name == "FirstFishFromLeft(Clone)") {
				// The same three x bands as FirstFish apply here; only the death prefab differs.
				GameObject bloodEffect = Instantiate (blood, transform.position, Quaternion.identity) as GameObject;
				Destroy (bloodEffect, 2f);

				if (transform.position.x <= -3) {
					GameObject score = Instantiate (FifteenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 15;
				} else if (transform.position.x >= -3 && transform.position.x <= 3) {
					GameObject score = Instantiate (TenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 10;
				} else if (transform.position.x > 3) {
					GameObject score = Instantiate (FivePoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 5;
				}
				GameObject firstFish = Instantiate(firstFishFromLeftDie, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
				Destroy(firstFish, 1f);
				Destroy (other.gameObject);
			}
			else if (other.gameObject.name == "SecondFish(Clone)") {
				// Banded scoring again, with secondFishDie as the effect.
				GameObject bloodEffect = Instantiate (blood, transform.position, Quaternion.identity) as GameObject;
				Destroy (bloodEffect, 2f);

				if (transform.position.x <= -3) {
					GameObject score = Instantiate (FifteenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 15;
				} else if (transform.position.x >= -3 && transform.position.x <= 3) {
					GameObject score = Instantiate (TenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 10;
				} else if (transform.position.x > 3) {
					GameObject score = Instantiate (FivePoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 5;
				}
				GameObject secondFish = Instantiate(secondFishDie, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
				Destroy(secondFish, 1f);
				Destroy (other.gameObject);
			}
			else if (other.gameObject.name == "SecondFishFromLeft(Clone)") {
				// Banded scoring, with the left-side variant of the second fish's death effect.
				GameObject bloodEffect = Instantiate (blood, transform.position, Quaternion.identity) as GameObject;
				Destroy (bloodEffect, 2f);

				if (transform.position.x <= -3) {
					GameObject score = Instantiate (FifteenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 15;
				} else if (transform.position.x >= -3 && transform.position.x <= 3) {
					GameObject score = Instantiate (TenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 10;
				} else if (transform.position.x > 3) {
					GameObject score = Instantiate (FivePoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 5;
				}
				GameObject secondFish = Instantiate(secondFishFromLeftDie, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
				Destroy(secondFish, 1f);
				Destroy (other.gameObject);
			}
			else if (other.gameObject.name == "ThirdFish(Clone)") {
				// Banded scoring, with thirdFishDie as the effect.
				GameObject bloodEffect = Instantiate (blood, transform.position, Quaternion.identity) as GameObject;
				Destroy (bloodEffect, 2f);

				if (transform.position.x <= -3) {
					GameObject score = Instantiate (FifteenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 15;
				} else if (transform.position.x >= -3 && transform.position.x <= 3) {
					GameObject score = Instantiate (TenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 10;
				} else if (transform.position.x > 3) {
					GameObject score = Instantiate (FivePoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 5;
				}
				GameObject thirdFish = Instantiate(thirdFishDie, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
				Destroy(thirdFish, 1f);
				Destroy (other.gameObject);
			}
			else if (other.gameObject.name == "ThirdFishFromLeft(Clone)") {
				// Banded scoring, with the left-side third fish effect.
				GameObject bloodEffect = Instantiate (blood, transform.position, Quaternion.identity) as GameObject;
				Destroy (bloodEffect, 2f);

				if (transform.position.x <= -3) {
					GameObject score = Instantiate (FifteenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 15;
				} else if (transform.position.x >= -3 && transform.position.x <= 3) {
					GameObject score = Instantiate (TenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 10;
				} else if (transform.position.x > 3) {
					GameObject score = Instantiate (FivePoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 5;
				}
				GameObject thirdFish = Instantiate(thirdFishFromLeftDie, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
				Destroy(thirdFish, 1f);
				Destroy (other.gameObject);
			}
			else if (other.gameObject.name == "SpecialFishFromLeft(Clone)") {
				// Special fish score with the same x bands as ordinary fish and get no bonus.
				GameObject bloodEffect = Instantiate (blood, transform.position, Quaternion.identity) as GameObject;
				Destroy (bloodEffect, 2f);

				if (transform.position.x <= -3) {
					GameObject score = Instantiate (FifteenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 15;
				} else if (transform.position.x >= -3 && transform.position.x <= 3) {
					GameObject score = Instantiate (TenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 10;
				} else if (transform.position.x > 3) {
					GameObject score = Instantiate (FivePoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 5;
				}
				GameObject specialFish = Instantiate(specialFishFromLeftDie, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
				Destroy(specialFish, 1f);
				Destroy (other.gameObject);
			}
			else if (other.gameObject.name == "SpecialFishFromRight(Clone)") {
				// Mirror of the left special fish; only the death prefab differs.
				GameObject bloodEffect = Instantiate (blood, transform.position, Quaternion.identity) as GameObject;
				Destroy (bloodEffect, 2f);

				if (transform.position.x <= -3) {
					GameObject score = Instantiate (FifteenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 15;
				} else if (transform.position.x >= -3 && transform.position.x <= 3) {
					GameObject score = Instantiate (TenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 10;
				} else if (transform.position.x > 3) {
					GameObject score = Instantiate (FivePoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
					Destroy (score, 1f);
					DataManager.CurrentScore += 5;
				}
				GameObject specialFish = Instantiate(specialFishFromRightDie, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
				Destroy(specialFish, 1f);
				Destroy (other.gameObject);
			}
			else if (other.gameObject.name == "Dolphin(Clone)") {
				GameObject bloodEffect = Instantiate (blood, transform.position, Quaternion.identity) as GameObject;
				Destroy (bloodEffect, 2f);
				GameObject score = Instantiate (FifteenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
				Destroy (score, 1f);
				DataManager.CurrentScore += 15;
				GameObject dolphin = Instantiate(dolphinDie, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
				Destroy(dolphin, 1f);
				Destroy (other.gameObject);
			}
			else if (other.gameObject.name == "DolphinFromRight(Clone)") {
				GameObject bloodEffect = Instantiate (blood, transform.position, Quaternion.identity) as GameObject;
				Destroy (bloodEffect, 2f);
				GameObject score = Instantiate (FifteenPoints, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
				Destroy (score, 1f);
				DataManager.CurrentScore += 15;
				GameObject dolphin = Instantiate(dolphinFromRightDie, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
				Destroy(dolphin, 1f);
				Destroy (other.gameObject);
			}
			else {
				// Any other named object is removed with no score, effect or life change, and the
				// arrow stays spent.
				Destroy (other.gameObject);
			}
		}

		// Runs after every trigger the live arrow takes, including splashes and the outcomes that
		// leave lives unchanged, so the life check sees each change in the same frame it happens.
		GameManager.instance.CheckLifesNumber ();
	}
}
