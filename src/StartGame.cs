/*
 * While Space is held, sets ShipMovement.goShip, hides theEmpty and space, and activates the
 * generator object.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
	public GameObject theEmpty;
	public GameObject space;
	public GameObject generator;

	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.Space)) {
			ShipMovement.goShip = true;
			theEmpty.SetActive(false);
			space.SetActive (false);
			generator.SetActive (true);
		}
	}
}
