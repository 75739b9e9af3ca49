/*
 * Loads the Cave scene when any collider enters this trigger.
 */
using UnityEngine;

public class ChangeToCave : MonoBehaviour {
	
	void OnTriggerEnter2D() {
		Application.LoadLevel ("Cave");
	}
}
