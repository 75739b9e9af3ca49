/*
 * Every 0.1 s, spawns a copy of monsters 70 units higher than the last, with x shifted left by up
 * to range. Starting from amt 70, this gives 13 spawns from y 140 to y 980. StopOnCollide halts
 * spawning through the static going flag, and Awake resets that flag to true.
 */
using UnityEngine;

public class Generate : MonoBehaviour {
	
	public GameObject monsters;
	public float amt = 70f;
	public float range = .1f;
	public static bool going = true;
	private bool goingBU = true;


	void Awake () {
		going = goingBU;
	}


	void Start () {
		monsters.transform.position = new Vector2(0, 70);
		InvokeRepeating("CreateMonsters", 0.001f, 0.1f);
	}

	void CreateMonsters () {
		if (going) {
			amt += 70;
			if (amt < 1000) {
				monsters.transform.position = new Vector3(transform.position.x - (range * Random.value),  amt);
				Instantiate (monsters);
			}
		}
	}
}
