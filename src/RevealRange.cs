using UnityEngine;

/// <summary>
/// Holds a range object, but both trigger handlers do nothing with it.
/// </summary>
public class RevealRange : MonoBehaviour {
	public GameObject visualRange;

	void OnTriggerEnter2D(Collider2D target) {
		if (target.tag == "Player") {

		}

	}

	void OnTriggerExit2D() {

	}
}
