using UnityEngine;

/// <summary>
/// Counts time down and destroys self when it runs out.
/// </summary>
public class DestroyAfter : MonoBehaviour {
	public GameObject self;
	public float time = 5f;

	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		time -= Time.deltaTime;
		if (time < 0f) {
			Destroy(self);
		}
	}
}
