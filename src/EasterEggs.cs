/*
 * While a collider is inside this trigger in build index 2, pressing C sets TopMove.mySpeed to
 * 1000 until TopMove resets it on a level load.
 */
using UnityEngine;

public class EasterEggs : MonoBehaviour {
	   
	private float timeToNextPress = 0f;
	private bool triggeredEgg = false;
	
	void Update () {
		if (Application.loadedLevel == 2) {
			if (triggeredEgg == true) {
				if (Input.GetKeyDown (KeyCode.C)) {
					TopMove.mySpeed = 1000f;
				}
			}
		}
	}

	void OnTriggerEnter2D() {
		triggeredEgg = true;
	}

	void OnTriggerExit2D() {
		triggeredEgg = false;
	}
}
