/*
 * Sheep thrown by CyclopsAILong. It bleats on spawn. On touching the Player or a Wall it hides
 * itself, disables its collider, plays its source and is destroyed 5 s later. Only a Player hit
 * calls TopMove.TakeDamage(15); seven hits take health from 100 to -5, which TopMove clamps to 0.
 */
using UnityEngine;

public class SheepProj : MonoBehaviour {
	public GameObject playerThing;
	public AudioClip baa;
	
	private Vector3 targetPos;

	void Start () {
		audio.PlayOneShot (baa);
	}
	
	void OnTriggerEnter2D(Collider2D thingie) {
		if (thingie.tag == "Player") {
			GetComponent<SpriteRenderer>().enabled = false;
			GetComponent<Rigidbody2D>().isKinematic = false;
			GetComponent<BoxCollider2D>().enabled = false;
			
			audio.Play();
			TopMove.TakeDamage(15f);
			Destroy (gameObject, 5f);
		}
		
		else if (thingie.tag == "Wall") {
			GetComponent<SpriteRenderer>().enabled = false;
			GetComponent<Rigidbody2D>().isKinematic = false;
			GetComponent<BoxCollider2D>().enabled = false;
			
			audio.Play();
			
			Destroy (gameObject, 5f);
		}

		else if (thingie.tag == "Projectile") {
		}
	}

}
