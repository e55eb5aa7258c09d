/*
 * Runs endless idle animations on a background. Two self-repeating Invoke timers flip MoveRight
 * and HidePoint, and every frame Update reads both flags to slide NumbersBg sideways, bob
 * TextPatch vertically, turn the two icons in opposite directions and show or hide Point.
 */
using UnityEngine;

public class NumbersBgAnim : MonoBehaviour {

	public GameObject NumbersBg;
	public GameObject TextPatch;
	public GameObject Point;
	public GameObject icon1, icon2;
	/// <summary>
	/// Read by three motion methods each frame and flipped only by MoveDirection.
	/// </summary>
	bool MoveRight = true;
	bool HidePoint = true;

	// Use this for initialization
	void Start () {
		// MoveRight first flips at 5 s, then every 5 s. HidePoint first flips at 1 s, then
		// every 0.5 s.
		Invoke ("MoveDirection", 5);
		Invoke ("MovePointDirection", 1);
	}
	
	// Update is called once per frame
	void Update () {
		MoveNumbersBg ();
		TextPatchMove ();
		BlinkPoint ();
		Rotateicon ();
	}
	void MoveDirection(){
		if (MoveRight) {
			MoveRight = false;
		} else {
			MoveRight = true;
		}
		// Calls Invoke on itself again, giving an endless 5 s toggle for as long as the object
		// exists.
		Invoke ("MoveDirection", 5);
	}
	void MovePointDirection(){
		if (HidePoint) {
			HidePoint = false;
		} else {
			HidePoint = true;
		}
		// Re-arms itself every 0.5 s, so Point blinks at a steady rate.
		Invoke ("MovePointDirection", 0.5f);
	}
	void MoveNumbersBg(){
		if (MoveRight) {
			// A new MoveBy tween starts every frame while the flag holds, rather than once per
			// phase.
			iTween.MoveBy (NumbersBg, iTween.Hash ("x", 20, "easetype", iTween.EaseType.linear));
		} else {
			iTween.MoveBy (NumbersBg, iTween.Hash ("x", -20, "easetype", iTween.EaseType.linear));
		}	
	}
	void TextPatchMove(){
		if (MoveRight) {
			iTween.MoveBy (TextPatch, iTween.Hash ("y", -5, "easetype", iTween.EaseType.linear));
		} else {
			iTween.MoveBy (TextPatch, iTween.Hash ("y", 5, "easetype", iTween.EaseType.linear));
		}
	}
	void BlinkPoint(){
		if (HidePoint) {
			Point.SetActive(false);
		} else {
			Point.SetActive(true);
		}
	}
	void Rotateicon(){
		if (MoveRight) {
			iTween.RotateBy (icon1, iTween.Hash ("y", 0.2, "easetype", iTween.EaseType.linear));
			iTween.RotateBy (icon2, iTween.Hash ("y", -0.3, "easetype", iTween.EaseType.linear));
		} else {
			iTween.RotateBy (icon1, iTween.Hash ("y", -0.3, "easetype", iTween.EaseType.linear));
			iTween.RotateBy (icon2, iTween.Hash ("y", 0.2, "easetype", iTween.EaseType.linear));
		}
	}
}
