using UnityEngine;

/// <summary>
/// Ends the round once the lives run out by showing the game-over panel, which stays inactive until then.
/// </summary>
public class GameManager : MonoBehaviour {

	public static GameManager instance;
	public GameObject gameOverPanel;

	// Use this for initialization
	void Start () {
		instance = this;
	}

	public void CheckLifesNumber () {
		if (DataManager.NumberOfLifes <= 0) {
			gameOverPanel.SetActive (true);
		}
	}
}
