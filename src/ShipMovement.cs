/*
 * Once the static goShip flag is on, moves the ship along its local up axis at speed units per
 * second, and the arrow keys push it sideways with force 25. Awake resets goShip to false and
 * StartGame sets it. ChangeSpeed adds 0.009 every 5 s after a 2 s delay.
 */
using UnityEngine;

public class ShipMovement : MonoBehaviour {
	public float speed;
	public static bool goShip = false;
	bool goShipBU;
	
	void Awake () {
		goShip = goShipBU;
	}
	
	
	void Start () {
	}
	
	void Update () {
		if (goShip) {	
			// This runs every frame while moving; the repeating speed-up call is scheduled once.
			if (!IsInvoking("ChangeSpeed")) {
				InvokeRepeating("ChangeSpeed", 2f, 5f);
			}

			transform.Translate(new Vector2(0, 1)* Time.deltaTime * speed);
			
			if (Input.GetKey(KeyCode.LeftArrow)) {
				rigidbody2D.AddForce(new Vector2(-25, 0));
			} else if (Input.GetKey(KeyCode.RightArrow)) {
				rigidbody2D.AddForce(new Vector2(25, 0));
			}
		}
	}

	void ChangeSpeed(){
		speed += .009f;
	}
}
