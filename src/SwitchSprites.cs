/*
 * Swaps the SpriteRenderer between s1 and s2 every half second. The timer counts down from 0.5,
 * and once it drops below zero the sprite flips and the timer returns to delay. If the sprite is
 * neither s1 nor s2, nothing flips.
 */
using UnityEngine;

public class SwitchSprites : MonoBehaviour {

	public Sprite s1;
	public Sprite s2;

	private float timer = 0.5f;
	private float delay = 0.5f;

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<SpriteRenderer>().sprite = s1;
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		if (timer < 0f) { 
			if (gameObject.GetComponent<SpriteRenderer>().sprite == s1) {
				gameObject.GetComponent<SpriteRenderer>().sprite = s2;
				timer = delay;
			}
			else if (gameObject.GetComponent<SpriteRenderer>().sprite == s2) {
				gameObject.GetComponent<SpriteRenderer>().sprite = s1;
				timer = delay;
			}
		}
	}
}
