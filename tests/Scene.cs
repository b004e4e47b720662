using System.Reflection;
using UnityEngine;
using Xunit;

// DataManager, GameManager.instance and the engine's clock are shared by every test.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Lays out a new scene as the editor would. Prefabs sit under an inactive root, as assets are
/// never played; Instantiate copies them into the scene.
/// </summary>
static class Scene {

	static GameObject assets;

	public static void New () {
		Engine.Reset ();
		assets = new GameObject ("Assets");
		assets.SetActive (false);
		DataManager.NumberOfLifes = 3;
		DataManager.CurrentScore = 0;
		Screen.width = 1080;
		Screen.height = 1920;
	}

	public static GameObject Prefab (string name) {
		GameObject prefab = new GameObject (name);
		prefab.transform.SetParent (assets.transform);
		return prefab;
	}

	public static GameObject Spawned (string name) {
		GameObject prefab = Prefab (name);
		prefab.AddComponent<Collider2D> ();
		return Object.Instantiate (prefab) as GameObject;
	}
}

/// <summary>
/// The bow, its arrow prefab with the tip's effects set, the first arrow and the GameManager.
/// </summary>
class ArrowScene {

	public readonly BowController bow;
	public readonly GameObject arrowPrefab, gameOverPanel;

	public ArrowScene () {
		Scene.New ();
		arrowPrefab = Scene.Prefab ("Arrow");
		GameObject tip = new GameObject ("Tip");
		tip.transform.SetParent (arrowPrefab.transform);
		ArrowHead head = tip.AddComponent<ArrowHead> ();
		foreach (FieldInfo field in typeof (ArrowHead).GetFields ()) {
			if (field.FieldType == typeof (GameObject)) {
				field.SetValue (head, Scene.Prefab (field.Name));
			}
		}
		bow = new GameObject ("Bow").AddComponent<BowController> ();
		bow.arrowPrefab = arrowPrefab;
		GameManager manager = new GameObject ("GameManager").AddComponent<GameManager> ();
		gameOverPanel = new GameObject ("GameOverPanel");
		gameOverPanel.SetActive (false);
		manager.gameOverPanel = gameOverPanel;
		GameObject firstArrow = Object.Instantiate (arrowPrefab) as GameObject;
		firstArrow.GetComponentInChildren<ArrowHead> ().bowControllerComponent = bow;
		Engine.PlayFrame (0.1f);
	}

	public ArrowHead Tip {
		get { return Object.FindObjectOfType<ArrowHead> (); }
	}

	// Delivers a trigger contact to the tip of the arrow in play at the given x, as physics
	// would, then plays a short frame.
	public void Contact (GameObject other, float x = 0f) {
		ArrowHead tip = Tip;
		tip.transform.position = new Vector3 (x, 1f, 0f);
		tip.gameObject.SendMessage ("OnTriggerEnter2D", other.GetComponent<Collider2D> ());
		Engine.PlayFrame (0.1f);
	}
}
