/*
 * Holds a picture texture field; its OnGUI draws nothing.
 */
using UnityEngine;

public class GUIStuff : MonoBehaviour {

	public Texture2D picture;
	
	void OnGUI() {
	}
}
