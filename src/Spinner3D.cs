/*
 * Adds speedX, speedY, speedZ degrees each physics step, so the spin rate follows the fixed
 * timestep.
 */
using System;
using UnityEngine;

[Serializable]
public class Spinner3D : MonoBehaviour
{
	public float speedX;
	public float speedY;
	public float speedZ;

	public void FixedUpdate () {
		GetComponent<Transform> ().Rotate (new Vector3 (speedX, speedY, speedZ));
	}
}
