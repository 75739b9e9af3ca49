using UnityEngine;

/// <summary>
/// Destroys whatever leaves this trigger.
/// </summary>
public class DestroyWhenOut : MonoBehaviour {
	
	void OnTriggerExit2D(Collider2D thing) {
		Destroy(thing.gameObject);
	}
}
