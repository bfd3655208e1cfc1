/*
 * Drives the player's pickups and timed screen effects. Pressing Space inside a trigger adds parts
 * to the static inventory and destroys them. Collision contacts add effect names, and Update
 * applies those effects each frame until a 15-second timer runs out. When the timer expires, or
 * while nothing is ticking, Reset clears the list and restores rotation, particles and light. Both
 * contact handlers check the inventory and reveal the finished drill, which Start finds by tag and
 * hides, so that object must exist when the scene starts.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterCollisions : MonoBehaviour {
	/// <summary>
	/// Seconds an effect run lasts, compared against timer in Update.
	/// </summary>
	private int effectTime = 15;

	private double timer = 0;
	private bool isEffectTicking = false;

	public float rotateSpeed = 2.0f;
	public GameObject fogParticles;
	public GameObject starfieldParticles;
	public GameObject colorChangingLight;
	private GameObject finishedDrill;
	
	/// <summary>
	/// Effect names. The same name can be added on every contact frame, which is harmless because
	/// Update only tests Contains.
	/// </summary>
	private List<string> CurrentEffects = new List<string>();
	private bool steppedRotateActive = false;
	private Quaternion BeginningRotation;


	// Use this for initialization
	void Start () {
		fogParticles.SetActive (false);
		starfieldParticles.SetActive (false);
		colorChangingLight.SetActive (false);
		finishedDrill = GameObject.FindGameObjectWithTag ("finishedDrillObject");
		finishedDrill.SetActive (false);
		BeginningRotation = transform.rotation;

	}
	
	// Update is called once per frame
	void Update () {
				// The timer is not reset when a new effect starts, so a run ends 15 seconds after
				// it first began. While nothing ticks, the else branch calls Reset every frame,
				// keeping effects cleared and rotation pinned to its starting value.
				if (timer < effectTime && isEffectTicking) {
						timer += Time.deltaTime;
				} else {
						isEffectTicking = false;
						timer = 0;
						Reset ();
				}
		

		if (isEffectTicking) {
			if(CurrentEffects.Contains("Rotating")){
				RotateEffect();
			}
			
			if(CurrentEffects.Contains("Fog")){
				FogEffect();
			}
			
			if(CurrentEffects.Contains("Starfield")){
				StarfieldEffect();
			}
			
			if(CurrentEffects.Contains("ColorChange")){
				ColorChange();
			}
		}
	}

	void OnTriggerStay2D(Collider2D col) {
		//pickup utensils
		if (Input.GetKeyDown (KeyCode.Space)) {
			// Each part tag bumps its counter and destroys the object. An unmatched tag changes
			// nothing, but the inventory is still logged and checked below.
			switch(col.gameObject.tag){
			case "wireObject":
				InventoryController.wires++;
				Destroy (col.gameObject);
				break;
			case "batteryObject":
				InventoryController.batteries++;
				Destroy (col.gameObject);
				break;
			case "motorObject":
				InventoryController.motors++;
				Destroy (col.gameObject);
				break;
			case "drillHeadObject":
				InventoryController.drillHead++;
				Destroy (col.gameObject);
				break;
			case "drillBaseObject":
				InventoryController.drillBody++;
				Destroy (col.gameObject);
				break;
			case "utensilObject":
				InventoryController.utensils++;
				Destroy (col.gameObject);
				break;

			case "RotateEffectAndDrillHead":
				InventoryController.drillHead++;
				Destroy (col.gameObject);
				CurrentEffects.Add("Rotating");
				isEffectTicking = true;
                break;
			}
			InventoryController.showInv();
			if(InventoryController.CheckInventory()){
				Debug.Log("Hurray you made the drill");
				makeDrill();
			}
		}
	}

	void OnCollisionStay2D(Collision2D col) {
		GameObject other = col.gameObject;
		// Holding Space against the revealed drill loads the win scene.
		if (other.tag == "finishedDrillObject" && Input.GetKey(KeyCode.Space)) {
			Application.LoadLevel("WinScreen");
		}
		switch(other.tag){
		case "RotateEffect":
			CurrentEffects.Add("Rotating");
			isEffectTicking = true;
			break;

		case "FogEffect":
			CurrentEffects.Add("Fog");
			isEffectTicking = true;
			break;

		case "StarfieldEffect":
			CurrentEffects.Add("Starfield");
			isEffectTicking = true;
			break;

		case "ColorChangingEffect":
			CurrentEffects.Add("ColorChange");
			isEffectTicking = true;
			break;
		}

		if(InventoryController.CheckInventory()){
			makeDrill();
		}
	}

	private void makeDrill(){
		// Activates the drill once; later calls find it active and do nothing.
		if (!finishedDrill.activeSelf) {
			finishedDrill.SetActive(true);
		}
	}

	private void Reset(){
		CurrentEffects.Clear ();
		transform.rotation = BeginningRotation;
		fogParticles.SetActive (false);
		starfieldParticles.SetActive (false);
		colorChangingLight.SetActive (false);
	}

	private void RotateEffect(){
		// With rotateSpeed 2 this turns 40 degrees per second about z.
		transform.Rotate (0,0,rotateSpeed * 20 * Time.deltaTime);
	}
	
	private void FogEffect(){
	
		fogParticles.SetActive (true);
	}

	private void StarfieldEffect(){
		starfieldParticles.SetActive (true);
	}

	private void ColorChange(){
		// A colour is drawn only while the light is off, so it stays fixed during a run and a new
		// one is picked after Reset hides the light.
		if (!colorChangingLight.activeSelf) {
			// The int overload excludes the max, so r is 0 to 4, one of the five colours; white is
			// the fallback.
			int r = Random.Range(0, 5);
			Color c;
			switch (r) {
			case 0:
				c = Color.red;
				break;
			case 1:
				c = Color.blue;
				break;
			case 2:
				c = Color.green;
				break;
			case 3:
				c = Color.black;
				break;
			case 4:
				c = Color.yellow;
				break;
			default:
				c = Color.white;
				break;
			}
			// Keeps the chosen hue but sets alpha to 0.7 so the scene shows through.
			colorChangingLight.GetComponent<SpriteRenderer> ().color = new Color(c.r, c.g, c.b, 0.7f);
			colorChangingLight.SetActive (true);
		}
	}
}
