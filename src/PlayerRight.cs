/*
 * Mirrors PlayerLeft on the other side. On release (0) the sprite moves left until its left edge
 * reaches 0. On press (1) it moves right until its right edge reaches screenWidth, taken from
 * GM.Width50. After GM.GameEnded it drifts right with no bound.
 */
using UnityEngine;

public class PlayerRight : MonoBehaviour {

    private Transform myTransform;
    private float amountToMove;
    private float goWidth;
    private float screenWidth;
    // Use this for initialization
    void Start () {
        gameObject.SetActive(false);
        myTransform = transform;

        // The step is 1% of Width50 per frame, the same as PlayerLeft, so both sprites move at the
        // same rate.
        amountToMove = (GM.instance.Width50() * 0.01f);
        
        goWidth = GetComponent<Renderer>().bounds.size.x * 0.5f;
        // Read once at Start, so a later change to Width50 does not move the right bound.
        screenWidth = GM.instance.Width50();
    }

    // Update is called once per frame
    void Update () {
        //Keep ticking while the game is running (haven't died)
        if (GM.GameEnded == false) {
            if(GameHandler.MovementActive == 0 && GM.GamePaused == false) {
                if(myTransform.position.x - goWidth >= 0) {
                    myTransform.Translate(Vector3.left * amountToMove);
                }
                else {
                    // The left edge lands 0.000001 below zero, so the check keeps failing and the
                    // sprite is held there each frame. The y and z values match the snap height
                    // used in PlayerLeft.
                    myTransform.position = new Vector3 (goWidth - 0.000001f,
                         GM.instance.HeightMin() + GM.instance.Height20() + GetComponent<Renderer>().bounds.size.y/2, -1.0f);
                }
            }
            else if(GameHandler.MovementActive == 1 && GM.GamePaused == false){
                if (myTransform.position.x + goWidth <= screenWidth) {
                    myTransform.Translate(Vector3.right * amountToMove);
                }
                else {
                    // The right edge lands just past screenWidth, so the sprite stays pinned at
                    // the right bound while the press lasts.
                    myTransform.position = new Vector3 (screenWidth - goWidth + 0.000001f,
                         GM.instance.HeightMin() + GM.instance.Height20() + GetComponent<Renderer>().bounds.size.y/2, -1.0f);
                }
            }
        }
        else {
            myTransform.Translate(Vector3.right * amountToMove);
        }


    }
}
