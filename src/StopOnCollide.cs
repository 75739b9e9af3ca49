/*
 * Crash or finish zone for the ship run. When the Player enters, it disables the ship's movement,
 * removes its rigidbody and stops Generate. Update then waits for Space to reload Splashy or M to
 * go to MainMenu, while OnGUI draws the scroll, the retry image and a result image chosen by
 * monsterName.
 */
using UnityEngine;

public class StopOnCollide : MonoBehaviour {
	public string monsterName;
	public bool guiActivated = false;
	public Texture2D scroll;
	public Texture2D wallDeath;
	public Texture2D scyllaDeath;
	public Texture2D charibdisDeath;
	public Texture2D finishThing;
	public Texture2D retryThing;

	void OnTriggerEnter2D(Collider2D thing) {
		if (thing.tag == "Player") {
			guiActivated = true;

			// ShipMovement is disabled before the rigidbody is destroyed, because its Update
			// pushes rigidbody2D.
			thing.gameObject.GetComponent<ShipMovement>().enabled = false;
			Destroy (thing.rigidbody2D);
			Generate.going = false;
		}
	}

	void Update() {
		if (guiActivated == true) {
			if (Input.GetKey(KeyCode.Space)) {
				Application.LoadLevel ("Splashy");
			}
			else if (Input.GetKey(KeyCode.M)) {
				Application.LoadLevel("MainMenu");
			}
		}
	}

	void OnGUI() {
		if (guiActivated == true) {
			GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), scroll, ScaleMode.ScaleToFit);
			// Screen sizes use integer maths: at 1920x1080 the retry image sits at (480, 154)
			// sized 960x1080, and the result image at (480, 270) sized 960x540.
			GUI.DrawTexture(new Rect(Screen.width/4,Screen.height/7, Screen.width/2, Screen.height), retryThing, ScaleMode.ScaleToFit);

			// The codes s, c, w and f choose the result image; any other value draws none.
			if (monsterName == "s") {
				GUI.DrawTexture(new Rect(Screen.width/4,Screen.height/4,Screen.width/2, Screen.height/2), scyllaDeath, ScaleMode.ScaleToFit);
			}
			else if (monsterName == "c") {
				GUI.DrawTexture(new Rect(Screen.width/4,Screen.height/4,Screen.width/2, Screen.height/2), charibdisDeath, ScaleMode.ScaleToFit);
			}
			else if (monsterName == "w") {
				GUI.DrawTexture(new Rect(Screen.width/4,Screen.height/4,Screen.width/2, Screen.height/2), wallDeath, ScaleMode.ScaleToFit);
			}
			else if (monsterName == "f") {
				GUI.DrawTexture(new Rect(Screen.width/4,Screen.height/4,Screen.width/2, Screen.height/2), finishThing, ScaleMode.ScaleToFit);
			}
		}
	}
}
