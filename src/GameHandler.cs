/*
 * Turns touch presses and releases on this object into the shared static MovementActive flag
 * (press sets 1, release sets 0), which PlayerLeft and PlayerRight read every frame. An object
 * named "VolumeController" instead toggles sound from the "SoundDisabled" preference and leaves
 * the flag alone. While GM.WaitForStartGameTap is set, the first press elsewhere resets the score
 * and starts a new game.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using TouchScript.Behaviors;
using TouchScript.Events;
using TouchScript.Gestures;
using TouchScript.Hit;
using UnityEngine.UI;

public class GameHandler : MonoBehaviour {

    public static float CurrentScore = 0;
    public static int MovementActive;
    public static int HighestScore;
    public static float EnemySpeed;

    private PressGesture gesturePressed;
    private ReleaseGesture gestureReleased;

    void Start () {

    }

    private void OnEnable()
    {
        gesturePressed = GetComponent<PressGesture>();
        gestureReleased = GetComponent<ReleaseGesture>();
        // Subscribing here and unsubscribing in OnDisable keeps each handler attached at most once
        // across disable and re-enable cycles.
        GetComponent<PressGesture>().Pressed += pressedHandler;
        GetComponent<ReleaseGesture>().Released += releasedHandler;
    }

    private void OnDisable()
    {
        gesturePressed = GetComponent<PressGesture>();
        gestureReleased = GetComponent<ReleaseGesture>();
        GetComponent<PressGesture>().Pressed -= pressedHandler;
        GetComponent<ReleaseGesture>().Released -= releasedHandler;
    }

    void releasedHandler (object sender, EventArgs e)
    {
        if (gameObject.name != "VolumeController") {
            MovementActive = 0;
        }
    }

    void pressedHandler (object sender, EventArgs e)
    {
        if (gameObject.name == "VolumeController") {
            // GetInt returns 0 for a missing key, so an unset preference counts as sound on and
            // this press turns it off.
            if (PlayerPrefs.GetInt("SoundDisabled") == 0) {
                GM.instance.TurnVolumeOff();
            } else if (PlayerPrefs.GetInt("SoundDisabled") == 1) {
                GM.instance.TurnVolumeOn();
            }
        } else {
            MovementActive = 1;
        }
        if (GM.WaitForStartGameTap == true && gameObject.name != "VolumeController") {
            GM.Score = 0;
            GM.WaitForStartGameTap = false;
            GM.instance.NewGame ();
            GM.instance.SpawnNewEnemy ();
        }
    }
}
