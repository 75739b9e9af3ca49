/*
 * LevelChange quits on the name "exit" and otherwise loads that scene by name; a Player entering
 * the trigger swaps between build indices 2 and 3.
 */
using UnityEngine;

public class ChangeLevel : MonoBehaviour {

	public void LevelChange(string levelName){
		if (levelName == "exit")
			Application.Quit();
		else
			Application.LoadLevel (levelName);
	}

	void OnTriggerEnter2D(Collider2D thing){
		if (thing.tag == "Player") {


			if (Application.loadedLevel == 3) {
				Application.LoadLevel (2);
			}
			else if (Application.loadedLevel == 2) {
				Application.LoadLevel (3);
			}
		}
	}
}
