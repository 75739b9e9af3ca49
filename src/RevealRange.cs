using UnityEngine;

/// <summary>
/// Shows the range object while the player is inside this trigger.
/// </summary>
public class RevealRange : MonoBehaviour {
	public GameObject visualRange;

	void OnTriggerEnter2D(Collider2D target) {
		if (target.tag == "Player") {
			visualRange.SetActive(true);
		}

	}

	void OnTriggerExit2D(Collider2D target) {
		if (target.tag == "Player") {
			visualRange.SetActive(false);
		}
	}
}
