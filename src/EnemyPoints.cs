/*
 * Moves, explodes at game end and calls game over on trigger contact like the plain enemy, and
 * also drives spawning and scoring. Every quarter second it checks whether its y has dropped below
 * the shared SpawnNewEnemyPoint height and, once per activation, asks GM for the next enemy unless
 * the game has ended. Every half second it awards one point when it passes GM's points height, and
 * it deactivates below the screen floor.
 */
using UnityEngine;
using System.Runtime;

public class EnemyPoints : MonoBehaviour {
	
	public GameObject ExplosionPrefab;
	private Transform myTransform;
	private bool increasedScore;
	private float screenHeightMin;
	private float givePointPosition;
	/// <summary>
	/// Static, so one spawn-trigger height is shared by all instances and compared with world y in
	/// SpawnNewPoint.
	/// </summary>
	public static float SpawnNewEnemyPoint;
	private bool spawnedNewEnemy;
	private float enemySpeed;
	private float fasterThanOthers;
	private bool gavePoints;

	void Start () {
		myTransform = transform;
		screenHeightMin = GM.instance.SetEnemyInactivePosition ();
		givePointPosition = GM.instance.EnemyGivePointsPosition ();
		increasedScore = false;
		spawnedNewEnemy = false;
	}

	void OnEnable(){
		enemySpeed = GM.EnemySpeed;
		if (!GM.SpawnSideEnemies) {
			fasterThanOthers = 1;
		} else {
			fasterThanOthers = 1.25f;
		}
		// Reset on every enable so that a reused object can spawn and score again.
		increasedScore = false;
		spawnedNewEnemy = false;
		gavePoints = false;

		InvokeRepeating ("SpawnNewPoint", 0.25f, 0.25f);
		InvokeRepeating ("SetEnemyInactive", 1f, 0.5f);
	}

	void OnDisable(){
		CancelInvoke ("SetEnemyInactive");
		CancelInvoke ("SpawnNewPoint");
	}


	void Update () {
		myTransform.Translate (- Vector3.down * enemySpeed * fasterThanOthers * Time.timeScale);

	}

	void SpawnNewPoint(){
		if (!spawnedNewEnemy) {
			if (myTransform.position.y < SpawnNewEnemyPoint) {
				spawnedNewEnemy = true;

				if (!GM.GameEnded) {
					GM.instance.SpawnNewEnemy ();
				}
				// Polling stops after the first trigger, and spawnedNewEnemy also ignores any call
				// that is already queued.
				CancelInvoke ("SpawnNewPoint");
			}
		}
	}

	void SetEnemyInactive(){

		if (GM.GameEnded) {
			Instantiate (ExplosionPrefab, new Vector3 (myTransform.position.x, myTransform.position.y, -3), myTransform.rotation);
			gameObject.SetActive (false);
		}

		// gavePoints limits scoring to once per activation, and no point is given after the game
		// has ended.
		if(myTransform.position.y < givePointPosition && !gavePoints && !GM.GameEnded){
			GM.instance.IncreaseScoreBy (1);
			gavePoints = true;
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
