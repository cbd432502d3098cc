/*
 * Moves the object along its local up axis every frame by GM's enemy speed, scaled by
 * Time.timeScale and 25% faster while side enemies spawn. Every half second it explodes and
 * deactivates once the game has ended, or deactivates below the screen floor; any trigger contact
 * explodes it and calls game over.
 */
using UnityEngine;
using System.Runtime;

public class Enemy : MonoBehaviour {
	public GameObject ExplosionPrefab;
	private Transform myTransform;
	private float screenHeightMin;
	private float enemySpeed;
	private float fasterThanOthers;


	void Start () {
		myTransform = transform;
		screenHeightMin = GM.instance.SetEnemyInactivePosition ();
	}

	void OnEnable(){
		enemySpeed = GM.EnemySpeed;
		if (!GM.SpawnSideEnemies) {
			fasterThanOthers = 1;
		} else {
			fasterThanOthers = 1.25f;
		}

		// Starts one second after each enable, and OnDisable cancels it, so a re-enabled object
		// never runs two repeats.
		InvokeRepeating ("SetEnemyInactive", 1, 0.5f);
	}

	void OnDisable(){
		CancelInvoke ("SetEnemyInactive");
	}


	void Update () {
		myTransform.Translate (-Vector3.down * enemySpeed * fasterThanOthers * Time.timeScale);
	}

	void SetEnemyInactive(){

		if (GM.GameEnded) {
			Instantiate (ExplosionPrefab, new Vector3 (myTransform.position.x, myTransform.position.y, -3), myTransform.rotation);
			gameObject.SetActive (false);
		}

		if (myTransform.position.y < screenHeightMin) {
			CancelInvoke ("SetEnemyInactive");
			gameObject.SetActive (false);
		}
	}

	void OnTriggerEnter2D(Collider2D otherObject){
		Instantiate (ExplosionPrefab, new Vector3 (myTransform.position.x, myTransform.position.y, -3), myTransform.rotation);
		gameObject.SetActive (false);
		GM.instance.GameOver ();
	}
}
