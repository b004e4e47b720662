using UnityEngine;

/// <summary>
/// Readies the next arrow at the bow; the new arrow's tip is handed this bow, which a prefab cannot hold.
/// </summary>
public class BowController : MonoBehaviour {

	public GameObject arrowPrefab;

	public void CreateArrow () {
		GameObject arrow = Instantiate (arrowPrefab, transform.position, Quaternion.identity) as GameObject;
		arrow.GetComponentInChildren<ArrowHead> ().bowControllerComponent = this;
	}
}
