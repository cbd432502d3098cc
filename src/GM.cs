using UnityEngine;
using System.Collections.Generic;

public class GM : MonoBehaviour {
	public static GM instance;
	public static float EnemySpeed;
	public static bool SpawnSideEnemies;
	public static bool GameEnded;
	public static bool GamePaused;
	public static bool WaitForStartGameTap;
	public static int Score;

	public float StartingEnemySpeed = 0.05f;
	public GameObject EnemyPrefab;
	public GameObject EnemyPointsPrefab;
	public GameObject PlayerLeft;
	public GameObject PlayerRight;

	private bool sideWaveNext;
	private List<GameObject> enemies = new List<GameObject> ();
	private List<GameObject> enemyPoints = new List<GameObject> ();

	void Awake () {
		instance = this;
		// The first tap on the play area starts the first round.
		WaitForStartGameTap = true;
	}

	// The camera stands at the origin, so x = 0 is the middle line where the pieces meet.
	public float Width50 () {
		return Camera.main.orthographicSize * Camera.main.aspect;
	}

	public float WidthMin () {
		return -Width50 ();
	}

	public float HeightMin () {
		return -Camera.main.orthographicSize;
	}

	public float Height20 () {
		return Camera.main.orthographicSize * 2 * 0.2f;
	}

	public float SetEnemyInactivePosition () {
		return HeightMin () - Height20 ();
	}

	public float EnemyGivePointsPosition () {
		return HeightMin ();
	}

	public void NewGame () {
		GameEnded = false;
		EnemySpeed = StartingEnemySpeed;
		sideWaveNext = false;
		PlacePiece (PlayerLeft);
		PlacePiece (PlayerRight);
	}

	void PlacePiece (GameObject piece) {
		piece.transform.position = new Vector3 (0, HeightMin () + Height20 () + piece.GetComponent<Renderer> ().bounds.size.y / 2, -1.0f);
		piece.SetActive (true);
	}

	/// <summary>
	/// Waves alternate: a middle one passes only while the pieces are held apart, a side one only
	/// while they are together.
	/// </summary>
	public void SpawnNewEnemy () {
		// Set first: the wave's enemies read it in OnEnable.
		SpawnSideEnemies = sideWaveNext;
		if (sideWaveNext) {
			float x = Width50 () - PlayerRight.GetComponent<Renderer> ().bounds.size.x / 2;
			Spawn (EnemyPointsPrefab, enemyPoints, -x);
			Spawn (EnemyPrefab, enemies, x);
		} else {
			Spawn (EnemyPointsPrefab, enemyPoints, 0);
		}
		sideWaveNext = !sideWaveNext;
	}

	// Just above the top edge, turned so that moving up in its own space carries it down the screen.
	void Spawn (GameObject prefab, List<GameObject> pool, float x) {
		Vector3 position = new Vector3 (x, -HeightMin () + prefab.GetComponent<Renderer> ().bounds.size.y / 2, 0);
		Quaternion rotation = Quaternion.Euler (0, 0, 180);
		GameObject enemy = pool.Find (e => !e.activeSelf);
		if (enemy == null) {
			pool.Add (Instantiate (prefab, position, rotation));
		} else {
			enemy.transform.position = position;
			enemy.transform.rotation = rotation;
			enemy.SetActive (true);
		}
	}

	public void IncreaseScoreBy (int points) {
		Score += points;
	}

	public void GameOver () {
		GameEnded = true;
		WaitForStartGameTap = true;
	}

	public void TurnVolumeOff () {
		PlayerPrefs.SetInt ("SoundDisabled", 1);
		AudioListener.volume = 0;
	}

	public void TurnVolumeOn () {
		PlayerPrefs.SetInt ("SoundDisabled", 0);
		AudioListener.volume = 1;
	}
}
