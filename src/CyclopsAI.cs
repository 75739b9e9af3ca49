/*
 * Cyclops boss whose static health falls through TakeTheDamage and is reset to 1000 by TopMove.
 * Update shortens CyclopsAILong's throw interval as health drops and sets TopMove.bossDied at
 * zero. OnGUI shows the current health.
 */
using UnityEngine;

public class CyclopsAI : MonoBehaviour {
	public GameObject playerTarget;
	public static float bossHealth = 1000f;

	void Update() {
		if (TopMove.doneDied == true) {
			Destroy(gameObject);
		}

		transform.LookAt (playerTarget.transform);
		transform.Rotate (new Vector3(0, -270, 0), Space.Self);

		// At or below 500 the cyclops throws every 0.4 s, and at or below 150 every 0.25 s; at 10
		// per arrow, 50 hits take health from 1000 to 500.
		if (bossHealth <= 500f) {
			if (bossHealth <= 150f) {
				if (bossHealth <= 0f) {
					TopMove.bossDied = true;
					Destroy(gameObject);
				}
				else {
					CyclopsAILong.throwSpeed = 0.25f;
				}
			} else {
				CyclopsAILong.throwSpeed = 0.4f;
			}
		}
	}
	
	public static void TakeTheDamage (float dmg) {
		bossHealth -= dmg;
	}

	public Font myFont;
	
	void OnGUI() {
		GUIStyle mStyle = new GUIStyle ();
		mStyle.font = myFont;
		mStyle.fontSize = (int)(75f * Screen.width / 1920f);
		mStyle.normal.textColor = Color.white;
		mStyle.alignment = TextAnchor.UpperRight;
		
		GUI.Label(new Rect(Screen.width - 100, 0, 100 , 100 * Screen.width / 1920f), "Cyclops Health: " + bossHealth, mStyle);
	}
}
