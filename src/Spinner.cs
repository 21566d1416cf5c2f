/*
 * Spins about z; Start turns speed per 1/60 s into degrees per second, e.g. 2 becomes 120.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Spinner : MonoBehaviour
{
	public float speed;
	public Transform t;
	public bool envi;

	public void Start () {
		t = gameObject.GetComponent<Transform> ();
		speed *= 60;
	}
	public void Update () {
		if (envi == false) t.Rotate (new Vector3 (0, 0, speed) * Time.deltaTime);
	}
	public void FixedUpdate () {
		// In FixedUpdate, deltaTime is the fixed step.
		if (envi == true) t.Rotate (new Vector3 (0, 0, speed) * Time.deltaTime);
	}
}
