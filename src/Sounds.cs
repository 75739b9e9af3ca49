/*
 * playBam plays the assigned audio source.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {
	public AudioSource bam;
	

	void playBam() {
		bam.Play ();
	}
}
