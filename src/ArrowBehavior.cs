/*
 * Arrow fired by TopMove. A Wall hit removes it at once. An Enemy hit plays the hit sound, and
 * only while CyclopsAILong.cyclopsTriggered is set does it deal 10 to the cyclops's static health.
 */
using UnityEngine;

public class ArrowBehavior : MonoBehaviour {
	public GameObject me;
	public AudioClip hit;
	float noArrowDamage = 0f;
	float regArrowDamage = 10f;
	float arrowDamage = 10f;
	
	// Update is called once per frame
	void Update () {
		if (CyclopsAILong.cyclopsTriggered == false) {
			CyclopsAILong.cyclopsTriggered = false;
		}
	}

	void OnTriggerEnter2D(Collider2D thing) {
		if (thing.tag == "Wall") {
			me.GetComponent<SpriteRenderer>().enabled = false;
			me.GetComponent<Rigidbody2D>().isKinematic = false;
			me.GetComponent<BoxCollider2D>().enabled = false;
			Destroy(me.gameObject);
		}

		if (thing.tag == "Enemy") {
			audio.PlayOneShot(hit);
			if (CyclopsAILong.cyclopsTriggered == true) {
				CyclopsAI.TakeTheDamage (10f);

				// Hiding the arrow and disabling its collider first keeps it from showing or
				// triggering during the one-second delay before it is destroyed.
				me.GetComponent<SpriteRenderer>().enabled = false;
				me.GetComponent<Rigidbody2D>().isKinematic = false;
				me.GetComponent<BoxCollider2D>().enabled = false;
				Destroy (me.gameObject, 1f);
			}
		}
	}
}
