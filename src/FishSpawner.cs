/*
 * Spawns prefab instances under a canvas on three independent timers started in Start: a duck
 * every 5 seconds from the first frame, a special fish every 20 to 29 seconds, and a life item
 * every 30 seconds. Each spawn picks a random prefab from its array and parents it to the canvas
 * while keeping its local layout. It then sets layer 1 and gives the prefab's Animator a random
 * playback speed, so spawned objects move at varied rates.
 */
using UnityEngine;
using System.Collections;

public class FishSpawner : MonoBehaviour {

	/// <summary>
	/// Each array must be non-empty: an empty one makes Random.Range(0, 0) return 0 and the index
	/// fails. Every prefab also needs an Animator.
	/// </summary>
	public GameObject[] Ducks;
public GameObject[] PlusOneLife;
public GameObject[] SpecialFishes;
	public GameObject canvas;
	/// <summary>
	/// Holds only the Animator of the most recently spawned object, since each spawn overwrites it.
	/// </summary>
	private  Animator anim;


	void Start () {
		
		StartCoroutine(SpawnNewDuck());
		StartCoroutine(SpawnLife());
		StartCoroutine(SpawnSpecialFish());
		
	}
	IEnumerator SpawnSpecialFish()
	{
			while (true) {
			// The integer overload excludes its upper bound, so the wait is a whole 20 to 29
			// seconds. The first special fish comes only after that delay, not at Start.
			yield return new WaitForSeconds(Random.Range(20, 30));
			SpawnFish();
		}
	}
	void SpawnFish()
	{
		int specialRandomSpawn = Random.Range(0, 2);
		int specialRandomFish = Random.Range(0, SpecialFishes.Length);
		if (specialRandomSpawn == 0)
		{
			  
		GameObject childGameObject = Instantiate(SpecialFishes[specialRandomFish]) as GameObject;
		// Passing false keeps the prefab's local position, rotation and scale relative to the
		// canvas instead of preserving its world placement.
		childGameObject.transform.SetParent(canvas.transform, false);
		childGameObject.layer = 1;
		anim = childGameObject.GetComponent<Animator>();
 	    anim.speed = Random.Range(1.8f, 2.6f);
		}
		else if (specialRandomSpawn == 1) { 
			
			GameObject childGameObject = Instantiate(SpecialFishes[specialRandomFish]) as GameObject;
			childGameObject.transform.SetParent(canvas.transform, false);
			childGameObject.layer = 1;
			anim = childGameObject.GetComponent<Animator>();
			anim.speed = Random.Range(1.8f, 2.6f);
		}
		else if (specialRandomSpawn == 2) {
			GameObject childGameObject = Instantiate(SpecialFishes[specialRandomFish]) as GameObject;
			childGameObject.transform.SetParent(canvas.transform, false);
			childGameObject.layer = 1;
			anim = childGameObject.GetComponent<Animator>();
			anim.speed = Random.Range(2.2f, 2.8f);
		}
		else if (specialRandomSpawn == 3) {
			GameObject childGameObject = Instantiate(SpecialFishes[specialRandomFish]) as GameObject;
			childGameObject.transform.SetParent(canvas.transform, false);
			childGameObject.layer = 1;
			anim = childGameObject.GetComponent<Animator>();
			anim.speed = Random.Range(2.4f, 2.8f);
		}
	}
	IEnumerator SpawnNewDuck()
	{
		while (true)
		{
			// Spawning before the wait puts the first duck on screen as soon as the coroutine
			// starts.
			Spawn();
			yield return new WaitForSeconds(5f);
			
		}
	}
	void Spawn(){
		// Values 0 to 5 all lead to identical branches: a random duck at animation speed 1 to 1.5.
		int randomSpawn = Random.Range(0, 6);
		int randomNum = Random.Range (0, Ducks.Length);
		if (randomSpawn == 0) {
			GameObject childGameObject = Instantiate(Ducks[randomNum]) as GameObject;
			childGameObject.transform.SetParent(canvas.transform, false);
			childGameObject.layer = 1;

			anim = childGameObject.GetComponent<Animator> ();
                anim.speed = Random.Range(1f, 1.5f);

		} else if (randomSpawn == 1) {
			
			GameObject childGameObject = Instantiate(Ducks[randomNum]) as GameObject;
			childGameObject.transform.SetParent(canvas.transform, false);
			childGameObject.layer = 1;
	
			anim = childGameObject.GetComponent<Animator> ();
			anim.speed = Random.Range(1f, 1.5f);
		}
		else if (randomSpawn == 2) {
				
			GameObject childGameObject = Instantiate(Ducks[randomNum]) as GameObject;
			childGameObject.transform.SetParent(canvas.transform, false);
			childGameObject.layer = 1;
	
			anim = childGameObject.GetComponent<Animator> ();
			anim.speed = Random.Range(1f, 1.5f);
		} 
		else if (randomSpawn == 3) {
				
			GameObject childGameObject = Instantiate(Ducks[randomNum]) as GameObject;
			childGameObject.transform.SetParent(canvas.transform, false);
			childGameObject.layer = 1;
	
			anim = childGameObject.GetComponent<Animator> ();
			anim.speed = Random.Range(1f, 1.5f);
		}
		else if (randomSpawn == 4) {
				
			GameObject childGameObject = Instantiate(Ducks[randomNum]) as GameObject;
			childGameObject.transform.SetParent(canvas.transform, false);
			childGameObject.layer = 1;
	
			anim = childGameObject.GetComponent<Animator> ();
			anim.speed = Random.Range(1f, 1.5f);
		}
		else if (randomSpawn == 5) {
				
			GameObject childGameObject = Instantiate(Ducks[randomNum]) as GameObject;
			childGameObject.transform.SetParent(canvas.transform, false);
			childGameObject.layer = 1;
	
			anim = childGameObject.GetComponent<Animator> ();
			anim.speed = Random.Range(1f, 1.5f);
		}
	}
	IEnumerator SpawnLife() {
		while (true) { 
			// Waiting first means no life item appears during the first 30 seconds.
			yield return new WaitForSeconds(30f);
			SpawnPlusOneLife();
			

		}
	}
	void SpawnPlusOneLife(){
		int randomNumber = Random.Range (0, 1);
		int randomLife = Random.Range (0, PlusOneLife.Length);
		if (randomNumber == 0) {
			
			GameObject childGameObject = Instantiate (PlusOneLife [randomLife]) as GameObject;
			childGameObject.transform.SetParent (canvas.transform, false);
			childGameObject.layer = 1;
			anim = childGameObject.GetComponent<Animator> ();
			// Life items animate at 1.2 to 1.8 times speed, a range above the ducks' 1 to 1.5.
			anim.speed = Random.Range (1.2f, 1.8f);

		} 
		if (randomNumber == 1) {
				
		GameObject childGameObject = Instantiate(PlusOneLife[randomLife]) as GameObject;
		childGameObject.transform.SetParent(canvas.transform, false);
		childGameObject.layer = 1;
		anim = childGameObject.GetComponent<Animator>();
		anim.speed = Random.Range(1f, 1.5f);

		}
	}
}
