/*
 * Throwing side of the cyclops. Its trigger callbacks set guyInThing and the static
 * cyclopsTriggered flag that ArrowBehavior checks. Update accumulates time and, while guyInThing
 * is set, throws a sheepie copy at the player every throwSpeed seconds. CyclopsAI shortens that
 * interval, and TopMove resets it to 0.8.
 */
using UnityEngine;
using System;

public class CyclopsAILong : MonoBehaviour {
	
	public GameObject playerTarget;
	public float speed = 5f;
	public static float throwSpeed = 0.8f;
	public GameObject sheepie;

	private Vector2 tempPlayerPosition;
	private float timer;
	private bool guyInThing = false;
	private Vector2 myPos;
	private Vector2 direction;
	private Quaternion rotation;
	private GameObject projectile;
	
	public static bool cyclopsTriggered = false;
	
	void Update () {
		timer += Time.deltaTime;
		if (guyInThing && (timer >= throwSpeed)) {
			timer = 0f;
			tempPlayerPosition = playerTarget.transform.position;
			myPos = new Vector2 (transform.position.x - 2, transform.position.y);
			direction = tempPlayerPosition - myPos;
			direction.Normalize ();
			// The +270 turns the sprite so it points along the throw.
			rotation = Quaternion.Euler (new Vector3 (0, 0, Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg + 270)); 
			projectile = (GameObject)Instantiate (sheepie, myPos, rotation);
			// The sheep spawns 2 units left of the cyclops; with speed 5 it flies at 10 units per
			// second toward where the player was at launch.
			projectile.rigidbody2D.velocity = direction * speed * 2f;
		}
	}
	
	void OnTriggerEnter2D(Collider2D thing) {
		if (thing.tag == "Player") {
			cyclopsTriggered = true;
		}
		
		if (thing.tag != "Ignore" && thing.tag != "Projectile") {
		}
	}
	
	void OnTriggerStay2D (Collider2D thing) {
		if (thing.tag == "Player") {
			cyclopsTriggered = true;
		}
		
		if (thing.tag != "Ignore" && thing.tag != "Projectile") {
			guyInThing = true;
		}
	}
	
	void OnTriggerExit2D(Collider2D thing) {
		// Any collider leaving clears guyInThing, whatever its tag; the next stay callback from a
		// collider not tagged Ignore or Projectile sets it again.
		guyInThing = false;
		
		if (thing.tag == "Player") {
			cyclopsTriggered = false;
		}
	}
}
