/*
 * Sets the attached SpriteRenderer's sprite to the PlayerColours entry at the given index; an
 * out-of-range index throws.
 */
using UnityEngine;
using System.Runtime;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(System.Type type) {}
}

public class ChangeColour : MonoBehaviour {
	public Sprite[] PlayerColours;

	void Start () {
	
	}
	

	public void ChangePlayerSprite (int colour) {
		gameObject.GetComponent<SpriteRenderer> ().sprite = PlayerColours [colour];
	}
}
