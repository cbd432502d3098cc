/*
 * Drives the game only through Program's LoadScene, Command and Main, then checks positions,
 * statics and which objects are active. Each test reloads the scene, but Engine.Clear resets only
 * objects and time, so GM.Score, GameHandler.MovementActive, PlayerPrefs and AudioListener.volume
 * carry over and are set where a test depends on them. Each frame adds 1/60 s, so 60 frames is one
 * second.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the scene and the game's statics are shared, so the tests run one after another.
public class GameTests {
	static GameObject[] Active<T> () => Engine.Objects.Where (o => o.activeSelf && o.GetComponent<T> () != null).ToArray ();
	/// <summary>
	/// Inactive objects are counted too, including the prefab and pooled copies, so an unchanged
	/// count means no new copy was made.
	/// </summary>
	static int Count<T> () => Engine.Objects.Count (o => o.GetComponent<T> () != null);
	static int EnemiesOnScreen () => Active<Enemy> ().Length + Active<EnemyPoints> ().Length;

	[Fact]
	public void TapOnPlayAreaStartsRoundButTapOnVolumeControllerDoesNot () {
		Program.LoadScene ();
		// A nonzero score shows that the starting tap resets it.
		GM.Score = 7;
		Program.Command ("volume");
		Assert.True (GM.WaitForStartGameTap);
		Assert.False (GM.instance.PlayerLeft.activeSelf);
		Assert.Empty (Active<EnemyPoints> ());

		Program.Command ("press");
		Assert.False (GM.WaitForStartGameTap);
		Assert.Equal (0, GM.Score);
		Assert.True (GM.instance.PlayerLeft.activeSelf && GM.instance.PlayerRight.activeSelf);
		Vector3 enemy = Assert.Single (Active<EnemyPoints> ()).transform.position;
		Assert.Equal (0, enemy.x);
		// The enemy spawns above the top edge: y = 5 + 0.5 = 5.5 with this camera and a 1-high
		// enemy.
		Assert.True (enemy.y > -GM.instance.HeightMin ());
	}

	[Fact]
	public void HoldingMovesPiecesToTheEdgesAndReleasingBringsThemBack () {
		Program.LoadScene ();
		Transform left = GM.instance.PlayerLeft.transform, right = GM.instance.PlayerRight.transform;
		Program.Command ("press");
		Program.Command ("100");
		// With Width50 = 3, the held pieces' centres end at -2.25 and 2.25, checked to three
		// decimals.
		Assert.Equal (GM.instance.WidthMin (), left.position.x - 0.75f, 3);
		Assert.Equal (GM.instance.Width50 (), right.position.x + 0.75f, 3);

		// Let the middle wave pass the pieces before they come together.
		Program.Command ("90");
		Program.Command ("release");
		Program.Command ("80");
		// The pieces are back together: their inner edges meet at x = 0, with centres at -0.75 and
		// 0.75.
		Assert.Equal (0, left.position.x + 0.75f, 3);
		Assert.Equal (0, right.position.x - 0.75f, 3);
		Assert.False (GM.GameEnded);
	}

	[Fact]
	public void TapOnVolumeControllerTogglesSoundAndLeavesMovementAlone () {
		Program.LoadScene ();
		// SoundDisabled is set first because PlayerPrefs keeps values from earlier tests.
		PlayerPrefs.SetInt ("SoundDisabled", 0);
		GameHandler.MovementActive = 1;
		Program.Command ("volume");
		Assert.Equal (1, PlayerPrefs.GetInt ("SoundDisabled"));
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (1, GameHandler.MovementActive);

		GameHandler.MovementActive = 0;
		Program.Command ("volume");
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundDisabled"));
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (0, GameHandler.MovementActive);

		// Values other than 0 or 1 do nothing.
		PlayerPrefs.SetInt ("SoundDisabled", 2);
		Program.Command ("volume");
		Assert.Equal (2, PlayerPrefs.GetInt ("SoundDisabled"));
		Assert.Equal (1, AudioListener.volume);
	}

	[Fact]
	public void MiddleWavePassedGivesAPointThenSideWaveAndAnEnemyOffScreenIsReused () {
		Program.LoadScene ();
		Program.Command ("press");
		Program.Command ("190");
		Assert.True (GM.SpawnSideEnemies);
		GameObject side = Assert.Single (Active<Enemy> ());
		float x = side.transform.position.x;
		// The side enemy sits at 3 - 0.75 = 2.25, and its points enemy sits at the mirrored -2.25.
		Assert.Equal (GM.instance.Width50 () - 0.75f, x, 3);
		Assert.Contains (Active<EnemyPoints> (), e => e.transform.position.x == -x);

		Program.Command ("release");
		Program.Command ("90");
		Assert.Equal (1, GM.Score);

		// The next middle wave passes while held; meanwhile the side enemy leaves the screen and
		// the wave after reuses it.
		int enemies = Count<Enemy> ();
		Program.Command ("press");
		Program.Command ("60");
		Assert.True (side.activeSelf);
		Assert.True (side.transform.position.y > 0);
		// The count is unchanged because Spawn found an inactive Enemy in its pool instead of
		// adding one.
		Assert.Equal (enemies, Count<Enemy> ());
		Assert.False (GM.GameEnded);
	}

	[Fact]
	public void EnemyOnThePiecesEndsTheRoundAndTheNextTapStartsOver () {
		Program.LoadScene ();
		Program.Command ("press");
		// Releasing at once keeps the pieces together in the middle, in the path of the first wave
		// at x = 0.
		Program.Command ("release");
		Program.Command ("160");
		Assert.True (GM.GameEnded);
		Assert.True (GM.WaitForStartGameTap);
		Assert.Single (Active<SpriteRenderer> (), o => o.name == "Explosion");
		Assert.Equal (2, EnemiesOnScreen ());

		// The side wave on screen explodes at its next check; the pieces fly apart.
		Program.Command ("40");
		Assert.Equal (0, EnemiesOnScreen ());
		// The Explosion prefab stays inactive, so these are three active copies.
		Assert.Equal (3, Active<SpriteRenderer> ().Count (o => o.name == "Explosion"));
		Assert.True (GM.instance.PlayerLeft.transform.position.x < -0.75f);
		Assert.True (GM.instance.PlayerRight.transform.position.x > 0.75f);

		// The score is set so the test can show the restart tap zeroes it again.
		GM.Score = 4;
		Program.Command ("press");
		Assert.False (GM.GameEnded);
		Assert.Equal (0, GM.Score);
		Assert.Single (Active<EnemyPoints> ());
	}

	[Fact]
	public void ChangePlayerSpriteShowsTheChosenColourAndRejectsOthers () {
		Program.LoadScene ();
		Program.Command ("colour 2");
		foreach (GameObject piece in new[] { GM.instance.PlayerLeft, GM.instance.PlayerRight }) {
			Assert.Same (piece.GetComponent<ChangeColour> ().PlayerColours [2], piece.GetComponent<SpriteRenderer> ().sprite);
		}
		// Each piece has three colours, so index 3 is out of range.
		Assert.Throws<IndexOutOfRangeException> (() => Program.Command ("colour 3"));
	}

	[Fact]
	public void StartPrintsAnErrorForALineItCannotUseAndGoesOn () {
		StringWriter output = new StringWriter ();
		// "jump" is neither a command nor a number, so int.Parse throws and Main prints an error.
		// "1" then runs one frame after LoadScene's own, giving t = 2/60 ≈ 0.03.
		Console.SetIn (new StringReader ("jump\n1\n"));
		Console.SetOut (output);
		Program.Main ();
		string[] lines = output.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.StartsWith ("error:", lines [0]);
		Assert.StartsWith ("t=0.03 score=", lines [1]);
	}
}
