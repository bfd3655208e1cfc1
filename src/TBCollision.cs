/*
 * Shows a child sprite for five seconds after the player holds Space while touching this object;
 * Start hides the sprite first.
 */
using UnityEngine;

public class TBCollision : MonoBehaviour {
	private int waitTime = 5;

	private double timer = 0;
	private bool isTicking = false;
	
	private SpriteRenderer sr;

	// Use this for initialization
	void Start () {
		// Keeps the last SpriteRenderer found, which may be this object's own.
		foreach(SpriteRenderer child in gameObject.GetComponentsInChildren<SpriteRenderer>()){
			sr = child;
		}
		sr.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (timer < waitTime && isTicking) {
			timer += Time.deltaTime;
		} else {
			isTicking = false;
			timer = 0;
		}
		
		if(isTicking){
			sr.gameObject.SetActive (true);
		}
		else{
			sr.gameObject.SetActive (false);
		}
	}

	void OnCollisionStay2D(Collision2D col){
		if(Input.GetKey(KeyCode.Space)){
			sr.gameObject.SetActive (true);
			isTicking = true;
			// Restarting the timer on each contact frame keeps the sprite shown until five seconds
			// after Space is released or contact ends.
			timer = 0;
		}
	}
}
