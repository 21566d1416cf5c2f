/*
 * Plays its AudioSource when a Player-tagged collider enters, unless it is already playing.
 */
using System;
using UnityEngine;

[Serializable]
public class SpeedBooster : MonoBehaviour
{

	public void OnTriggerEnter2D (Collider2D t) {
		if (t.gameObject.tag == "Player" && GetComponent<AudioSource>().isPlaying == false) {
			GetComponent<AudioSource>().Play ();
		}
	}
}
