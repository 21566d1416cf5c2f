/*
 * Gives the object one random extra z rotation at start, then removes this component, so the tilt
 * stays but no script remains.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class WallDecoration : MonoBehaviour
{
	public void Start () {
		int x = UnityEngine.Random.Range (0, 80);
		Quaternion rotation = GetComponent<Transform> ().rotation;
		// A tilt of 0 to 79 degrees about z.
		rotation *= Quaternion.Euler(0, 0, x);
		GetComponent<Transform> ().rotation = rotation;
		Destroy (this);
	}
}
