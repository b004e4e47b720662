// The start: does the engine's part. Builds the game's scene in code as the editor would, plays
// about 31 seconds of it, then delivers the contacts and clicks that physics and the player would.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// A fixed draw, so every run spawns the same fish in the same order.
Random.InitState (2);
Screen.width = 1080;
Screen.height = 1920;
// Camera.main is a plain field here and must be set before the first frame; the background's scale
// follows orthographicSize.
Camera.main = new GameObject ("Main Camera").AddComponent<Camera> ();
Camera.main.orthographicSize = 5f;
GameObject canvas = new GameObject ("Canvas");
// Prefabs are assets, never played: they sit under an inactive root.
GameObject assets = new GameObject ("Assets");
assets.SetActive (false);
// Contact hands the target's Collider2D to the tip, and the report loop reads each clone's
// Animator speed, which the clone copies from its prefab.
GameObject InScene (string name) {
	GameObject gameObject = new GameObject (name);
	gameObject.AddComponent<Animator> ();
	gameObject.AddComponent<Collider2D> ();
	return gameObject;
}
// Under the inactive root a prefab is never active in the hierarchy, so PlayFrame skips its
// scripts, and Find and FindObjectOfType skip the prefab itself.
GameObject Prefab (string name) {
	GameObject prefab = InScene (name);
	prefab.transform.SetParent (assets.transform);
	return prefab;
}
GameObject[] Prefabs (params string[] names) {
	return System.Array.ConvertAll (names, Prefab);
}

GameObject background = new GameObject ("Background");
background.AddComponent<AutoStretchSprite> ();
background.GetComponent<SpriteRenderer> ().sprite = new Sprite { bounds = new Bounds { size = new Vector3 (10.8f, 19.2f, 0f) } };
GameObject menuButton = new GameObject ("MenuButton");
menuButton.AddComponent<ButtonsFloatAnim> ().tubeBouncingTimeLeft = 2f;
GameObject playButton = new GameObject ("PlayButton");
playButton.AddComponent<PlayFloatAnim> ();

ToggleHelpPage help = new GameObject ("HelpPage").AddComponent<ToggleHelpPage> ();
help.firstHelpImage = new Sprite { name = "first help page" };
help.secondHelpImage = new Sprite { name = "second help page" };
help.HelpImageGo = new GameObject ("HelpImage");
Image helpImage = help.HelpImageGo.AddComponent<Image> ();
help.LeftArrow = new GameObject ("LeftArrow");
help.RightArrow = new GameObject ("RightArrow");

FishSpawner spawner = new GameObject ("FishSpawner").AddComponent<FishSpawner> ();
spawner.canvas = canvas;
spawner.Ducks = Prefabs ("FirstFish", "FirstFishFromLeft", "SecondFish", "SecondFishFromLeft", "ThirdFish", "ThirdFishFromLeft", "Obstacle");
spawner.SpecialFishes = Prefabs ("SpecialFishFromLeft", "SpecialFishFromRight", "Dolphin", "DolphinFromRight");
spawner.PlusOneLife = Prefabs ("Life");

GameObject arrowPrefab = Prefab ("Arrow");
GameObject tip = new GameObject ("Tip");
tip.transform.SetParent (arrowPrefab.transform);
ArrowHead head = tip.AddComponent<ArrowHead> ();
// Each public GameObject field of ArrowHead gets a prefab named after the field, so that field's
// clones are found by the same name plus "(Clone)".
foreach (FieldInfo field in typeof (ArrowHead).GetFields ()) {
	if (field.FieldType == typeof (GameObject)) {
		field.SetValue (head, Prefab (field.Name));
	}
}
head.canvas = canvas;
BowController bow = new GameObject ("Bow").AddComponent<BowController> ();
bow.transform.position = new Vector3 (0f, -4f, 0f);
bow.arrowPrefab = arrowPrefab;
// Instantiate remaps only references inside the arrow, so the tip is given the bow here, as
// CreateArrow does for each later arrow.
GameObject firstArrow = Object.Instantiate (arrowPrefab, bow.transform.position, Quaternion.identity) as GameObject;
firstArrow.name = "Arrow";
firstArrow.GetComponentInChildren<ArrowHead> ().bowControllerComponent = bow;

GameManager gameManager = new GameObject ("GameManager").AddComponent<GameManager> ();
gameManager.gameOverPanel = new GameObject ("GameOverPanel");
gameManager.gameOverPanel.SetActive (false);
GameObject waterSplash = InScene ("WaterSplash");
GameObject bottom = InScene ("BottomColliderPanel");

// 1550 frames of 0.02 s play about 31 s, past the 30.5 s by which the spawner test sees a heart
// and a special fish.
for (int frame = 0; frame < 1550; frame++) {
	Engine.PlayFrame (0.02f);
}
List<GameObject> fish = new List<GameObject> ();
System.Console.WriteLine ("After " + Time.time.ToString ("F1") + " s, spawned under the canvas:");
for (int i = 0; i < canvas.transform.childCount; i++) {
	GameObject spawned = canvas.transform.GetChild (i).gameObject;
	System.Console.WriteLine ("  " + spawned.name + ", layer " + spawned.layer + ", speed " + spawned.GetComponent<Animator> ().speed.ToString ("F2"));
	// With obstacles and hearts left out, fish[0] to fish[2] are the first three other clones in
	// canvas order; at least three are needed.
	if (spawned.name != "Obstacle(Clone)" && spawned.name != "Life(Clone)") {
		fish.Add (spawned);
	}
}
System.Console.WriteLine ("Background scale " + background.transform.localScale);
System.Console.WriteLine ("Menu button at " + menuButton.transform.position + ", play button at " + playButton.transform.position);

void Contact (GameObject other, float x) {
	// This is the first active ArrowHead: the prefab's tip is skipped, and after a kill or a miss
	// it is the newly readied arrow.
	ArrowHead arrowTip = Object.FindObjectOfType<ArrowHead> ();
	arrowTip.transform.position = new Vector3 (x, 0f, 0f);
	arrowTip.gameObject.SendMessage ("OnTriggerEnter2D", other.GetComponent<Collider2D> ());
	Engine.PlayFrame (0.02f);
	System.Console.WriteLine ("Hit " + other.name + " at x = " + x + ": score " + DataManager.CurrentScore + ", lives " + DataManager.NumberOfLifes + ", game over panel shows: " + gameManager.gameOverPanel.activeSelf);
}
Contact (fish [0], -4f);
Contact (fish [1], 0f);
Contact (fish [2], 4f);
// Find gives the first active object of that name, and the seeded draw must have spawned one,
// because Contact reads its Collider2D.
Contact (GameObject.Find ("Obstacle(Clone)"), 0f);
Contact (GameObject.Find ("Life(Clone)"), 0f);
Contact (waterSplash, 0f);
// Each miss at the bottom costs a life, and the loop ends at 0, where GameManager shows the panel.
while (DataManager.NumberOfLifes > 0) {
	Contact (bottom, 0f);
}

void ShowHelp () {
	System.Console.WriteLine ("Help shows the " + helpImage.sprite.name + ", left arrow " + help.LeftArrow.activeSelf + ", right arrow " + help.RightArrow.activeSelf);
}
ShowHelp ();
// Page 1 shows the second image with only the left arrow on; page 2 returns to the first image
// with only the right arrow on.
help.gameObject.SendMessage ("TogglePage", 1);
ShowHelp ();
help.gameObject.SendMessage ("TogglePage", 2);
ShowHelp ();
