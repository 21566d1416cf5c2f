/*
 * Turns the object speed degrees about z every physics step; default -3.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Rotation : MonoBehaviour
{
	public float speed;

	public void FixedUpdate () {
		transform.Rotate (0, 0, speed);
	}
	public Rotation () {
		speed = -3;
	}
}
