/*
 * Moves the object at a constant velocity along a random direction and reverses it on each
 * collision.
 */
using UnityEngine;

public class RoamingBehavior : MonoBehaviour {
	private float moveSpeed;
	private float turnSpeed;
	private Vector2 destination;
	
	void Start () {
		moveSpeed = 0.2f;
		FindNewPoint ();
	}

	void OnCollisionEnter2D(Collision2D col){
		FindNewPoint(col);		
	}
	
	void Update () {
		Vector2 pos = transform.position;
		
		// Lerping by deltaTime toward pos + destination*0.2 steps deltaTime*0.2*destination, so
		// (5, -3) moves 1 unit/s in x and -0.6 in y.
		transform.position = Vector2.Lerp (pos, destination * moveSpeed + pos, Time.deltaTime);
	}
	
	void FindNewPoint () {
		
		int lowerRange = -10;
		int upperRange = 10;
		// The int Range excludes the max, so each component runs from -10 to 9.
		destination = new Vector2(Random.Range(lowerRange, upperRange), Random.Range(lowerRange, upperRange));
		
	}
	
	void FindNewPoint (Collision2D col) {
		
		destination = new Vector2(-destination.x, -destination.y);

	}
	
}
