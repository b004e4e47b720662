/*
 * Drives the arrow tip as physics would. Each test builds a fresh ArrowScene, which resets the
 * score, the lives and the clock, then delivers trigger contacts with SendMessage and plays short
 * frames. Afterwards it checks the DataManager counts, which objects now compare equal to null,
 * which effect clones GameObject.Find turns up, and that the bow has readied a new tip. Targets
 * from Scene.Spawned carry a "(Clone)" name, while InScene ones keep a plain name.
 */
using UnityEngine;
using Xunit;

public class ArrowHeadTests {

	/// <summary>
	/// With no "(Clone)" suffix, the object counts as a boundary or a stray rather than a spawned
	/// target; its Collider2D is what Contact delivers.
	/// </summary>
	static GameObject InScene (string name) {
		GameObject gameObject = new GameObject (name);
		gameObject.AddComponent<Collider2D> ();
		return gameObject;
	}

	// A kill: blood for 2 s, the popup and death effect for 1 s, the target gone, the arrow
	// consumed and the bow's next arrow ready.
	static void AssertKill (string target, float x, int points, string popup, string deathEffect) {
		ArrowScene scene = new ArrowScene ();
		ArrowHead tip = scene.Tip;
		GameObject fish = Scene.Spawned (target);
		scene.Contact (fish, x);

		Assert.Equal (points, DataManager.CurrentScore);
		// The tip's parent is the arrow's transform, and a destroyed object compares equal to
		// null, so this also checks that the whole arrow was destroyed, not just the tip.
		Assert.True (fish == null && tip == null && tip.transform.parent == null);
		Assert.NotNull (GameObject.Find (popup + "(Clone)"));
		Assert.NotNull (GameObject.Find (deathEffect + "(Clone)"));
		Assert.NotSame (tip, scene.Tip);
		Assert.Same (scene.bow, scene.Tip.bowControllerComponent);
		// After Contact the clock stands at 0.2 s. This frame takes it to 1.2 s, over a second
		// past the contact at 0.1 s, and the next frame takes it to 2.2 s, over two seconds.
		Engine.PlayFrame (1f);
		Assert.Null (GameObject.Find (popup + "(Clone)"));
		Assert.Null (GameObject.Find (deathEffect + "(Clone)"));
		Assert.NotNull (GameObject.Find ("blood(Clone)"));
		Engine.PlayFrame (1f);
		Assert.Null (GameObject.Find ("blood(Clone)"));
	}

	/// <summary>
	/// The rows fit one rule whatever the fish: x at or left of -3 gives 15, x up to 3 gives 10,
	/// and x beyond 3 gives 5. The values -3, -2.99, 3 and 3.01 pin both edges.
	/// </summary>
	[Theory]
	[InlineData ("FirstFish", -3f, 15, "FifteenPoints", "firstFishDie")]
	[InlineData ("FirstFishFromLeft", -2.99f, 10, "TenPoints", "firstFishFromLeftDie")]
	[InlineData ("SecondFish", 3f, 10, "TenPoints", "secondFishDie")]
	[InlineData ("SecondFishFromLeft", 3.01f, 5, "FivePoints", "secondFishFromLeftDie")]
	[InlineData ("ThirdFish", -4f, 15, "FifteenPoints", "thirdFishDie")]
	[InlineData ("ThirdFishFromLeft", 4f, 5, "FivePoints", "thirdFishFromLeftDie")]
	[InlineData ("SpecialFishFromLeft", 0f, 10, "TenPoints", "specialFishFromLeftDie")]
	[InlineData ("SpecialFishFromRight", -5f, 15, "FifteenPoints", "specialFishFromRightDie")]
	public void FishScoresByTheTipsBand (string fish, float x, int points, string popup, string deathEffect) {
		AssertKill (fish, x, points, popup, deathEffect);
	}

	/// <summary>
	/// Both x values lie outside the band where fish earn 15.
	/// </summary>
	[Theory]
	[InlineData ("Dolphin", 4f, "dolphinDie")]
	[InlineData ("DolphinFromRight", 0f, "dolphinFromRightDie")]
	public void DolphinScoresFifteenAnywhere (string dolphin, float x, string deathEffect) {
		AssertKill (dolphin, x, 15, "FifteenPoints", deathEffect);
	}

	/// <summary>
	/// With 2 lives the count rises to 3 and the "lifes" popup shows; at 3 the count stays and no
	/// popup shows. The score is untouched either way.
	/// </summary>
	[Theory]
	[InlineData (2, 3, true)]
	[InlineData (3, 3, false)]
	public void HeartGivesALifeBackUpToThree (int lives, int livesAfter, bool popup) {
		ArrowScene scene = new ArrowScene ();
		DataManager.NumberOfLifes = lives;
		GameObject heart = Scene.Spawned ("Life");
		scene.Contact (heart);

		Assert.Equal (livesAfter, DataManager.NumberOfLifes);
		Assert.Equal (popup, GameObject.Find ("lifes(Clone)") != null);
		Assert.True (heart == null);
		Assert.Equal (0, DataManager.CurrentScore);
	}

	/// <summary>
	/// The death effect shows every time, but the drop and the lost-life popup come only while a
	/// life is left: 1 goes to 0, while 0 stays 0.
	/// </summary>
	[Theory]
	[InlineData (3, 2, true)]
	[InlineData (1, 0, true)]
	[InlineData (0, 0, false)]
	public void ObstacleCostsALifeWhileAnyAreLeft (int lives, int livesAfter, bool popup) {
		ArrowScene scene = new ArrowScene ();
		DataManager.NumberOfLifes = lives;
		GameObject obstacle = Scene.Spawned ("Obstacle");
		scene.Contact (obstacle);

		Assert.Equal (livesAfter, DataManager.NumberOfLifes);
		Assert.Equal (popup, GameObject.Find ("lifeLoss(Clone)") != null);
		Assert.NotNull (GameObject.Find ("redFishDie(Clone)"));
		Assert.True (obstacle == null);
	}

	/// <summary>
	/// Every boundary name costs exactly one life and the arrow, while the boundary itself stays.
	/// </summary>
	[Theory]
	[InlineData ("HorizontalColliderTopPanel")]
	[InlineData ("VerticleColliderSidePanel")]
	[InlineData ("HorizontalColliderBottomPanel")]
	[InlineData ("VerticleColliderLeftSidePanel")]
	[InlineData ("TopColliderPanel")]
	[InlineData ("LeftColliderPanel")]
	[InlineData ("RightColliderPanel")]
	[InlineData ("BottomColliderPanel")]
	[InlineData ("DuckDestroyer")]
	[InlineData ("DuckDestroyerRightSide")]
	[InlineData ("DieDuckDestroyer")]
	public void MissCostsALifeAndTheArrow (string boundary) {
		ArrowScene scene = new ArrowScene ();
		ArrowHead tip = scene.Tip;
		GameObject arrow = tip.transform.parent.gameObject;
		GameObject collider = InScene (boundary);
		scene.Contact (collider);

		Assert.Equal (2, DataManager.NumberOfLifes);
		Assert.True (arrow == null && tip == null);
		Assert.True (collider != null);
		Assert.Same (scene.bow, scene.Tip.bowControllerComponent);
	}

	[Fact]
	public void EachCopiedArrowDestroysItselfNeverThePrefab () {
		ArrowScene scene = new ArrowScene ();
		GameObject boundary = InScene ("DuckDestroyer");
		scene.Contact (boundary);
		GameObject secondArrow = scene.Tip.transform.parent.gameObject;
		scene.Contact (boundary);

		Assert.Equal ("Arrow(Clone)", secondArrow.name);
		Assert.True (secondArrow == null);
		// The prefab is still alive and still holds its one tip, so each Destroy hit the clone.
		Assert.True (scene.arrowPrefab != null && scene.arrowPrefab.transform.childCount == 1);
		Assert.Equal ("Arrow(Clone)", scene.Tip.transform.parent.gameObject.name);
		Assert.Equal (1, DataManager.NumberOfLifes);
	}

	// Physics can report several contacts in one step, before the arrow's Destroy takes effect.
	[Fact]
	public void AShotCountsOnlyItsFirstContactInAStep () {
		ArrowScene scene = new ArrowScene ();
		GameObject tip = scene.Tip.gameObject;
		GameObject first = Scene.Spawned ("FirstFish"), second = Scene.Spawned ("SecondFish");
		tip.SendMessage ("OnTriggerEnter2D", first.GetComponent<Collider2D> ());
		tip.SendMessage ("OnTriggerEnter2D", second.GetComponent<Collider2D> ());
		tip.SendMessage ("OnTriggerEnter2D", InScene ("TopColliderPanel").GetComponent<Collider2D> ());
		// Only the first contact counts: FirstFish gives 10 points at the tip's x of 0, no life is
		// lost to the top panel, and the second fish is left alive.
		Engine.PlayFrame (0.1f);

		Assert.Equal (10, DataManager.CurrentScore);
		Assert.Equal (3, DataManager.NumberOfLifes);
		Assert.True (second != null);
	}

	[Fact]
	public void WaterSplashShowsBrieflyAndTheArrowFliesOn () {
		ArrowScene scene = new ArrowScene ();
		ArrowHead tip = scene.Tip;
		GameObject water = InScene ("WaterSplash");
		scene.Contact (water);

		Assert.NotNull (GameObject.Find ("WaterSplashEffect(Clone)"));
		Assert.Same (tip, scene.Tip);
		Assert.True (water != null);
		Assert.Equal (3, DataManager.NumberOfLifes);
		// The clock goes from 0.2 to 0.45 s, so the effect is gone within 0.35 s of the contact.
		Engine.PlayFrame (0.25f);
		Assert.Null (GameObject.Find ("WaterSplashEffect(Clone)"));
	}

	// Names are matched exactly, "(Clone)" included: a fish placed in the scene by hand is
	// just another object.
	[Theory]
	[InlineData ("Rock(Clone)")]
	[InlineData ("FirstFish")]
	public void AnythingElseIsDestroyedWithTheArrowForNoScore (string name) {
		ArrowScene scene = new ArrowScene ();
		ArrowHead tip = scene.Tip;
		GameObject other = InScene (name);
		scene.Contact (other);

		Assert.True (other == null && tip == null);
		Assert.Same (scene.bow, scene.Tip.bowControllerComponent);
		Assert.Equal (0, DataManager.CurrentScore);
		Assert.Equal (3, DataManager.NumberOfLifes);
		Assert.Null (GameObject.Find ("blood(Clone)"));
	}

	/// <summary>
	/// GameManager shows the panel at any count of 0 or less, so a miss with one life left ends the
	/// round, and so does a miss with none.
	/// </summary>
	[Theory]
	[InlineData (2, false)]
	[InlineData (1, true)]
	[InlineData (0, true)]
	public void GameOverShowsOnceNoLivesAreLeft (int lives, bool over) {
		ArrowScene scene = new ArrowScene ();
		DataManager.NumberOfLifes = lives;
		scene.Contact (InScene ("TopColliderPanel"));

		Assert.Equal (over, scene.gameOverPanel.activeSelf);
	}
}
