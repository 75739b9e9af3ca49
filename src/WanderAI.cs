using UnityEngine;

/// <summary>
/// Jumps the object to a random nearby point every 4 s.
/// </summary>
public class WanderAI : MonoBehaviour {
	public GameObject movingThing;

	private float rx;
	private float ry;
	private Vector2 targetThing;

	private float width = 2f;
	private float speed;
	private float step;

	
	void Start () {
		InvokeRepeating("Move", 1.0f, 4f);
	}
	
	void Update () {
		step = speed * Time.deltaTime;

	}

	void Move() {
		// The integer overload of Random.Range excludes the maximum, so rx and ry are -1, 0 or 1.
		rx = Random.Range (-1, 2);
		ry = Random.Range (-1, 2);
		targetThing = new Vector2 (transform.position.x + (rx * width), transform.position.y + (ry * width));
		// A Lerp with t = 1 returns the target, so this is a jump with no smoothing.
		transform.position = new Vector2 (Mathf.Lerp (transform.position.x, targetThing.x, 1f), Mathf.Lerp (transform.position.y, targetThing.y, 1f));
	}
}
