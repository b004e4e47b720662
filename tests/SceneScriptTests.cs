/*
 * Checks the scene scripts that the start also builds, each on a fresh Scene.New with the clock at
 * zero: the spawner's timed clones under the canvas, the background's stretch to the camera, the
 * two floating buttons and the help page. Each test plays frames of set length and reads back
 * transforms, Animator speeds and active flags, so the expected values can be worked out by hand
 * from the clock.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneScriptTests {

	static GameObject Animated (string name) {
		GameObject prefab = Scene.Prefab (name);
		prefab.AddComponent<Animator> ();
		return prefab;
	}

	// Counts the clones of a prefab under the canvas, checking each one's layer and speed.
	static int Spawned (GameObject canvas, string name, float minSpeed, float maxSpeed) {
		int count = 0;
		for (int i = 0; i < canvas.transform.childCount; i++) {
			GameObject child = canvas.transform.GetChild (i).gameObject;
			if (child.name == name + "(Clone)") {
				float speed = child.GetComponent<Animator> ().speed;
				Assert.Equal (1, child.layer);
				Assert.InRange (speed, minSpeed, maxSpeed);
				count++;
			}
		}
		return count;
	}

	static void Play (float seconds) {
		// Steps of 0.5 s add exactly in floats, so Play(0.5) is one frame, Play(19.5) is
		// thirty-nine and Play(10.5) is twenty-one, 30.5 s in all.
		for (float played = 0f; played < seconds; played += 0.5f) {
			Engine.PlayFrame (0.5f);
		}
	}

	[Fact]
	public void SpawnerSendsDucksSpecialFishAndHeartsOnTheirTimers () {
		Scene.New ();
		GameObject canvas = new GameObject ("Canvas");
		FishSpawner spawner = new GameObject ("FishSpawner").AddComponent<FishSpawner> ();
		spawner.canvas = canvas;
		spawner.Ducks = new GameObject[] { Animated ("FirstFish") };
		spawner.SpecialFishes = new GameObject[] { Animated ("Dolphin") };
		spawner.PlusOneLife = new GameObject[] { Animated ("Life") };

		Play (0.5f);
		Assert.Equal (1, Spawned (canvas, "FirstFish", 1f, 1.5f));
		Play (19.5f);
		Assert.Equal (4, Spawned (canvas, "FirstFish", 1f, 1.5f));
		// Special fish come later than ducks: there are none by 20 s and one by 30.5 s, alongside
		// a heart, and each kind has its own speed range.
		Assert.Equal (0, Spawned (canvas, "Dolphin", 1.8f, 2.6f));
		Play (10.5f);
		Assert.Equal (7, Spawned (canvas, "FirstFish", 1f, 1.5f));
		Assert.Equal (1, Spawned (canvas, "Dolphin", 1.8f, 2.6f));
		Assert.Equal (1, Spawned (canvas, "Life", 1.2f, 1.8f));
	}

	/// <summary>
	/// The camera shows 10 units high, twice orthographicSize, and 10 × 1080 / 1920 = 5.625 units
	/// wide. A 2 by 3 sprite fits at 2.8125 across and 3.333 up; keeping the aspect uses the larger
	/// for both, 10/3. A 1 by 4 sprite likewise takes 5.625 over 2.5.
	/// </summary>
	[Theory]
	[InlineData (2f, 3f, true, 10f / 3, 10f / 3)]
	[InlineData (1f, 4f, true, 5.625f, 5.625f)]
	[InlineData (2f, 3f, false, 2.8125f, 10f / 3)]
	public void BackgroundFillsTheCameraView (float width, float height, bool keepAspect, float scaleX, float scaleY) {
		Scene.New ();
		Camera.main = new GameObject ("Main Camera").AddComponent<Camera> ();
		Camera.main.orthographicSize = 5f;
		GameObject background = new GameObject ("Background");
		background.AddComponent<AutoStretchSprite> ().KeepAspectRatio = keepAspect;
		background.GetComponent<SpriteRenderer> ().sprite = new Sprite { bounds = new Bounds { size = new Vector3 (width, height, 0f) } };

		Engine.PlayFrame (0.02f);
		Assert.Equal (scaleX, background.transform.localScale.x, 0.001);
		Assert.Equal (scaleY, background.transform.localScale.y, 0.001);
		// Doubling orthographicSize doubles the view height, and with it the y scale.
		Camera.main.orthographicSize = 10f;
		Engine.PlayFrame (0.02f);
		Assert.Equal (scaleY * 2, background.transform.localScale.y, 0.001);
	}

	[Fact]
	public void MenuButtonSwaysWiderWhileBouncingAndTurnsBackAtTheEdges () {
		Scene.New ();
		ButtonsFloatAnim button = new GameObject ("MenuButton").AddComponent<ButtonsFloatAnim> ();
		button.tubeBouncingTimeLeft = 0.7f;
		button.transform.position = new Vector3 (2.18f, 0f, 0f);

		// After one 0.5 s frame the clock reads 0.5, inside the 0.7 s of bouncing time, and the
		// expected angle is sin(1) × 18 ≈ 15.15. At 1.5 s it is sin(1.5) × 12 ≈ 11.97.
		Engine.PlayFrame (0.5f);
		Assert.Equal (Mathf.Sin (0.5f * 2) * 18, button.transform.eulerAngles.z, 4);
		Assert.Equal (2.23f, button.transform.position.x, 4);
		Assert.Equal (0.5f, button.transform.position.y, 4);
		Engine.PlayFrame (0.5f);
		Engine.PlayFrame (0.5f);
		Assert.Equal (Mathf.Sin (1.5f * 1) * 12, button.angle, 4);
		Assert.Equal (2.13f, button.transform.position.x, 4);
		Assert.Equal (-0.5f, button.transform.position.y, 4);
		button.transform.position = new Vector3 (-2.18f, -0.5f, 0f);
		Engine.PlayFrame (0.5f);
		Engine.PlayFrame (0.5f);
		Assert.Equal (-2.18f, button.transform.position.x, 4);
		Assert.Equal (-0.5f, button.transform.position.y, 4);
	}

	[Fact]
	public void PlayButtonDriftsRightAndSinksOnTheWayBack () {
		Scene.New ();
		PlayFloatAnim button = new GameObject ("PlayButton").AddComponent<PlayFloatAnim> ();
		button.transform.position = new Vector3 (2.18f, 0f, 0f);

		Engine.PlayFrame (0.5f);
		// The same clock gives sin(1) × 15 ≈ 12.62, a narrower swing than the bouncing menu
		// button's.
		Assert.Equal (Mathf.Sin (0.5f * 2) * 15, button.transform.eulerAngles.z, 4);
		Assert.Equal (2.23f, button.transform.position.x, 4);
		Assert.Equal (0.5f, button.transform.position.y, 4);
		Engine.PlayFrame (0.5f);
		Engine.PlayFrame (0.5f);
		Assert.Equal (2.13f, button.transform.position.x, 4);
		Assert.Equal (-0.5f, button.transform.position.y, 4);
		button.transform.position = new Vector3 (-2.18f, 0f, 0f);
		Engine.PlayFrame (0.5f);
		Engine.PlayFrame (0.5f);
		Assert.Equal (-2.18f, button.transform.position.x, 4);
	}

	[Fact]
	public void HelpPageTogglesBetweenItsTwoPages () {
		Scene.New ();
		ToggleHelpPage help = new GameObject ("HelpPage").AddComponent<ToggleHelpPage> ();
		help.firstHelpImage = new Sprite ();
		help.secondHelpImage = new Sprite ();
		help.HelpImageGo = new GameObject ("HelpImage");
		Image image = help.HelpImageGo.AddComponent<Image> ();
		help.LeftArrow = new GameObject ("LeftArrow");
		help.RightArrow = new GameObject ("RightArrow");
		// Assert.Same is used because the pages are told apart by reference, not by content.
		void AssertPage (Sprite page, bool left, bool right) {
			Assert.Same (page, image.sprite);
			Assert.Equal (left, help.LeftArrow.activeSelf);
			Assert.Equal (right, help.RightArrow.activeSelf);
		}

		Engine.PlayFrame (0.1f);
		AssertPage (help.firstHelpImage, false, true);
		help.gameObject.SendMessage ("TogglePage", 1);
		AssertPage (help.secondHelpImage, true, false);
		// An unknown page number, 3, leaves the page and both arrows as they were.
		help.gameObject.SendMessage ("TogglePage", 3);
		AssertPage (help.secondHelpImage, true, false);
		help.gameObject.SendMessage ("TogglePage", 2);
		AssertPage (help.firstHelpImage, false, true);
	}
}
