/*
 * Start gives the Rigidbody2D a small push along x. SimpleAnimation moves an object named Moving
 * Lava Wall right by 0.025 each time it resumes, for as long as the flag stays true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ar : MonoBehaviour
{
	public bool iHateMyLife;

	public void Start () {
		gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0.03f, 0));
	}
	public IEnumerator SimpleAnimation () {
		while (iHateMyLife) {
			if (gameObject.name == "Moving Lava Wall") {
				GetComponent<Transform> ().position = new Vector3 (GetComponent<Transform> ().position.x + 0.025f, GetComponent<Transform> ().position.y, GetComponent<Transform> ().position.z);
			}
			// A wait shorter than a frame resumes on the next frame.
			yield return new WaitForSeconds (0.001f);
		}
	}
	public ar () {
		iHateMyLife = true;
	}
}
