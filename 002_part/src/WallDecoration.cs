using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class WallDecoration : MonoBehaviour
{
	public void Start () {
		int x = UnityEngine.Random.Range (0, 80);
		Quaternion rotation = GetComponent<Transform> ().rotation;
		// This writes a raw quaternion component and not an angle, and Unity normalises the
		// result. The random value therefore gives an uneven tilt, not 0 to 79 degrees.
		rotation.z = x;
		GetComponent<Transform> ().rotation = rotation;
		// Only the component is removed, and the rotation is kept.
		Destroy (this);
	}
}
