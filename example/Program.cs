// The engine's part, played by this host on the stand-in in stubs/UnityEngine.cs: it loads the scene in
// code, runs frames and passes typed touches on to the gestures.
using System;
using System.Linq;
using TouchScript.Gestures;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Main, LoadScene and Command share the two tap targets through these fields, so LoadScene
	/// must run before Command, which also reads GM.instance.
	/// </summary>
	public static GameObject PlayArea, VolumeController;

	/// <summary>
	/// Reads lines until input ends. An empty line or an unknown word fails in Command, and the
	/// exception becomes one "error:" line instead of ending the loop.
	/// </summary>
	public static void Main () {
		LoadScene ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				Command (line);
				Console.WriteLine (State ());
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	public static void LoadScene () {
		// Empties the object list and sets Time.time to 0, so each load builds a fresh scene, but
		// GM's static fields keep their values.
		Engine.Clear ();
		Camera camera = new GameObject ("Main Camera").AddComponent<Camera> ();
		// Size 5 and aspect 0.6 put the screen edges at x = ±3 and y = ±5 for GM's width and
		// height helpers.
		camera.orthographicSize = 5;
		camera.aspect = 0.6f;
		GameObject explosion = Sprite ("Explosion", 1, 1, false);
		GM gm = new GameObject ("GM").AddComponent<GM> ();
		gm.EnemyPrefab = Sprite ("Enemy", 1, 1, false);
		gm.EnemyPrefab.AddComponent<Collider2D> ();
		gm.EnemyPrefab.AddComponent<Enemy> ().ExplosionPrefab = explosion;
		gm.EnemyPointsPrefab = Sprite ("EnemyPoints", 1, 1, false);
		gm.EnemyPointsPrefab.AddComponent<Collider2D> ();
		gm.EnemyPointsPrefab.AddComponent<EnemyPoints> ().ExplosionPrefab = explosion;
		gm.PlayerLeft = Piece ("PlayerLeft");
		gm.PlayerLeft.AddComponent<PlayerLeft> ();
		gm.PlayerRight = Piece ("PlayerRight");
		gm.PlayerRight.AddComponent<PlayerRight> ();
		PlayArea = Button ("PlayArea");
		VolumeController = Button ("VolumeController");
		// Runs Start on every active component and advances time by 1/60, so the host begins at t
		// ≈ 0.02.
		Engine.Frame ();
	}

	// A prefab is kept inactive.
	static GameObject Sprite (string name, float width, float height, bool active) {
		GameObject o = new GameObject (name);
		// The object is deactivated before its renderer and scripts are added, so none of them
		// gets Awake or OnEnable until Instantiate makes an active copy.
		o.SetActive (active);
		SpriteRenderer renderer = o.AddComponent<SpriteRenderer> ();
		renderer.Size = new Vector3 (width, height, 0);
		renderer.sprite = new Sprite { name = name };
		return o;
	}

	static GameObject Piece (string name) {
		// The piece is 1.5 wide, so its half-width is 0.75, the value the tests add to or subtract
		// from its x.
		GameObject piece = Sprite (name, 1.5f, 0.5f, true);
		piece.AddComponent<Collider2D> ();
		piece.AddComponent<ChangeColour> ().PlayerColours = new[] { "Red", "Green", "Blue" }.Select (n => new Sprite { name = n }).ToArray ();
		return piece;
	}

	// The gestures come first: GameHandler.OnEnable looks them up.
	static GameObject Button (string name) {
		GameObject button = new GameObject (name);
		button.AddComponent<PressGesture> ();
		button.AddComponent<ReleaseGesture> ();
		button.AddComponent<GameHandler> ();
		return button;
	}

	public static void Command (string line) {
		// With no words, the switch takes the default branch and words[0] throws. Any other first
		// word must parse as a frame count, so "100" runs 100 frames, about 1.67 s.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault ()) {
		case "press":
			PlayArea.GetComponent<PressGesture> ().Press ();
			break;
		case "release":
			PlayArea.GetComponent<ReleaseGesture> ().Release ();
			break;
		case "volume":
			VolumeController.GetComponent<PressGesture> ().Press ();
			VolumeController.GetComponent<ReleaseGesture> ().Release ();
			break;
		case "colour":
			int colour = int.Parse (words [1]);
			GM.instance.PlayerLeft.GetComponent<ChangeColour> ().ChangePlayerSprite (colour);
			GM.instance.PlayerRight.GetComponent<ChangeColour> ().ChangePlayerSprite (colour);
			break;
		default:
			int frames = int.Parse (words [0]);
			for (int i = 0; i < frames; i++) {
				Engine.Frame ();
			}
			break;
		}
	}

	/// <summary>
	/// Only active objects with a renderer are listed, which leaves out the prefabs, the camera, GM
	/// and the buttons. Sound reads off only when the volume is exactly 0.
	/// </summary>
	public static string State () {
		var shown = Engine.Objects.Where (o => o.activeSelf && o.GetComponent<Renderer> () != null)
			.Select (o => o.name + " " + o.transform.position + " " + o.GetComponent<SpriteRenderer> ().sprite.name);
		return string.Format ("t={0:F2} score={1} ended={2} sound={3} | {4}", Time.time, GM.Score, GM.GameEnded,
			AudioListener.volume == 0 ? "off" : "on", string.Join (", ", shown));
	}
}
