using UnityEngine;

/// <summary>
/// Trigger exit handler that does nothing.
/// </summary>
public class DestroyWhenOut : MonoBehaviour {
	
	void OnTriggerExit2D(Collider2D thing) {
		
	}
}
