/*
 * While a Food collider stays inside and the left mouse button is pressed that frame, adds 5 to
 * TopMove.health, hides the food and plays the sound. eatingCheese blocks TopMove's arrow, and any
 * exit clears both flags.
 */
using UnityEngine;

public class IsTriggered : MonoBehaviour {
	public static bool colliderIsTriggered = false;
	public static bool eatingCheese = false;
	
	void OnTriggerStay2D(Collider2D other) {
		if (other.tag == "Food"){
			colliderIsTriggered = true;
			if (Input.GetKeyDown (KeyCode.Mouse0)) {
				eatingCheese = true;
				TopMove.health += 5f;
				other.gameObject.SetActive(false);
				audio.Play();
			}
		}	
	}
	
	void OnTriggerExit2D(Collider2D other) {
		colliderIsTriggered = false;
		eatingCheese = false;
	}
}
