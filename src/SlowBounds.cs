/*
 * Entering sets TopMove.isSlow; leaving does nothing.
 */
using UnityEngine;

public class SlowBounds : MonoBehaviour {
	
	void OnTriggerEnter2D() {
		TopMove.isSlow = true; 
	}
	
	void OnTriggerExit2D() {
	}
}
