/*
 * Tracks an object named Ship vertically at x 0, 15 units above it (ship y 40 gives camera y 55);
 * with no Ship it centers on Player.
 */
using UnityEngine;

public class CamFollow : MonoBehaviour {
	public GameObject followingThing;

	void Update () {
		followingThing = GameObject.Find ("Ship");
		
		if (followingThing) {
			transform.position = new Vector3 (0f, followingThing.transform.position.y + 15f, -10f);
		}
		else {
			followingThing = GameObject.Find ("Player");
			if (followingThing) {
				transform.position = new Vector3(followingThing.transform.position.x, followingThing.transform.position.y, -10f);
			}
		}
	}
}
