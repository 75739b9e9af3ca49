/*
 * Both trigger handlers are empty, so entering or leaving does nothing.
 */
using UnityEngine;

public class RevealBossHealth : MonoBehaviour {
	void OnTriggerEnter2D() {

	}

	void OnTriggerExit2D() {
	}
}
