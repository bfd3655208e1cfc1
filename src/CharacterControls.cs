/*
 * Moves the player each frame from the Up, Down, Left and Right buttons and zooms an orthographic
 * camera with the scroll wheel.
 */
using UnityEngine;

public class CharacterControls : MonoBehaviour {
	public float Speed = 0.02f;
	public GameObject Camera;

	void Update(){
        // Diagonal pairs are tested first, and each moves both axes at full Speed, so diagonals
        // are about 1.41 times faster. With opposing buttons the first matching branch wins, so Up
        // and Down together gives Up.
        if (Input.GetButton("Up") && Input.GetButton("Left"))
        {
            MoveUp(Speed);
            MoveLeft(Speed);
        }

        else if (Input.GetButton("Up") && Input.GetButton("Right"))
        {
            MoveUp(Speed);
            MoveRight(Speed);
        }

        else if ((Input.GetButton("Down")) && Input.GetButton("Left"))
        {
            MoveDown(Speed);
            MoveLeft(Speed);
        }

        else if ((Input.GetButton("Down")) && Input.GetButton("Right"))
        {
            MoveDown(Speed);
            MoveRight(Speed);
        }

        else if (Input.GetButton ("Up"))
        {
            MoveUp(Speed);
        }

        else if (Input.GetButton("Down"))
        {
            MoveDown(Speed);
        }

        else if (Input.GetButton ("Left"))
        {
            MoveLeft(Speed);
        }

        else if (Input.GetButton ("Right"))
        {
            MoveRight(Speed);
		}
		// Zoom steps by 0.25. Zooming in stops once the size drops below 1, so from 1.0 it reaches
		// 0.75 at least. Zooming out stops above 2.5, so the largest size is 2.75.
		if (Input.GetAxis ("Mouse ScrollWheel") > 0.0f && Camera.camera.orthographicSize >= 1.0f) {
			Camera.camera.orthographicSize -= 0.25f;
		} 
		if (Input.GetAxis ("Mouse ScrollWheel") < 0.0f && Camera.camera.orthographicSize <= 2.5f) {
			Camera.camera.orthographicSize += 0.25f;
		}
	}

	void MoveUp(float Speed){
		// Assigning a Vector2 to position sets z to 0.
		transform.position = new Vector2 (transform.position.x,transform.position.y + Speed * Time.deltaTime);
	}

	void MoveDown(float Speed){
		transform.position = new Vector2 (transform.position.x,transform.position.y - Speed * Time.deltaTime);
	}

	void MoveLeft(float Speed){
		transform.position = new Vector2 (transform.position.x - Speed * Time.deltaTime,transform.position.y);
	}

	void MoveRight(float Speed){
		transform.position = new Vector2 (transform.position.x + Speed * Time.deltaTime,transform.position.y);
	}
}
