/*
 * Slides this sprite along x each frame from GameHandler.MovementActive. On release (0) it moves
 * right until its right edge reaches 0. On press (1) it moves left until its left edge reaches
 * GM.WidthMin. After GM.GameEnded it drifts left with no bound.
 */
using UnityEngine;

public class PlayerLeft : MonoBehaviour {

    private Transform myTransform;
    private float amountToMove;
    private float goWidth;
    private float screenWidth;
    // Use this for initialization
    void Start () {
        // The object starts inactive, so Update runs only after it is activated again.
        gameObject.SetActive(false);

        myTransform = transform;

        // The step is per frame, not per second: with Width50 at 5, the sprite moves 0.05 units a
        // frame.
        amountToMove = (GM.instance.Width50() * 0.01f);

        // This is half the rendered width, so the sprite's edges sit at position.x ± goWidth.
        goWidth = GetComponent<Renderer>().bounds.size.x * 0.5f;
    }

    // Update is called once per frame
    void Update () {
        //Keep ticking while the game is running (haven't died)
        if (GM.GameEnded == false) {
            if(GameHandler.MovementActive == 0 && GM.GamePaused == false) {
                if(myTransform.position.x + goWidth <= 0) {
                    myTransform.Translate(Vector3.right * amountToMove);
                }
                else {
                    // The right edge lands 0.000001 past zero, so the check fails again on later
                    // frames and the sprite stays pinned. The snap also resets y to HeightMin +
                    // Height20 + half its height, and z to -1.
                    myTransform.position = new Vector3 (-goWidth + 0.000001f,
                         GM.instance.HeightMin() + GM.instance.Height20() + GetComponent<Renderer>().bounds.size.y/2, -1.0f);
                }
            }
            else if(GameHandler.MovementActive == 1 && GM.GamePaused == false){
                if (myTransform.position.x - goWidth >= GM.instance.WidthMin()) {
                    myTransform.Translate(Vector3.left * amountToMove);
                }
                else {
                    // The left edge lands just inside WidthMin, so the sprite stays pinned there
                    // while the press lasts.
                    myTransform.position = new Vector3 (GM.instance.WidthMin() + goWidth - 0.000001f,
                         GM.instance.HeightMin() + GM.instance.Height20() + GetComponent<Renderer>().bounds.size.y/2, -1.0f);
                }
            }
    }
        else {
            myTransform.Translate(Vector3.left * amountToMove);
        }


    }
}
