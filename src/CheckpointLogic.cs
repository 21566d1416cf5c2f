/*
 * When the player enters this trigger, resets named objects in the active scene to hard-coded
 * positions, rotations or velocities. Each of the scenes W2L7, W3L4, W3L7, W7L10 and W9L4 has its
 * own set, and any other scene is left untouched. Objects are found by name on every entry, so if
 * a listed name is missing from its scene, Find returns null and that line throws.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class CheckpointLogic : MonoBehaviour
{
	public CheckpointLogic ()
	{
	}
	
	public void OnTriggerEnter2D (Collider2D t)
	{
		if (t.gameObject.tag == "Player") {
			if (SceneManager.GetActiveScene().name == "W2L7") {
				GameObject.Find("Edge Cup Horisontal").transform.position = new Vector3(82.14f, 33.39f, 0);
			}
			//W3L4
			if (SceneManager.GetActiveScene().name == "W3L4") {
				int floorZ1 = 122;
				Quaternion floor1Rotation = GameObject.Find("Turning Floor 1").transform.rotation;
				// This writes the raw z component of the quaternion, not an angle in degrees; x, y
				// and w keep their current values.
				floor1Rotation.z = floorZ1;
				GameObject.Find("Turning Floor 1").transform.rotation = floor1Rotation;
				int floorZ2 = 122;
				Quaternion floor2Rotation = GameObject.Find("Turning Floor 2").transform.rotation;
				floor2Rotation.z = floorZ2;
				GameObject.Find("Turning Floor 2").transform.rotation = floor2Rotation;
				int floorZ3 = 122;
				Quaternion floor3Rotation = GameObject.Find("Turning Floor 3").transform.rotation;
				floor3Rotation.z = floorZ3;
				GameObject.Find("Turning Floor 3").transform.rotation = floor3Rotation;
			}
			if (SceneManager.GetActiveScene().name == "W3L7") {
				GameObject.Find("Edge Cup Horisontal").transform.position = new Vector3(28.64f, 58.19f, 0);
			}
			//W7L10
			if (SceneManager.GetActiveScene().name == "W7L10") {
				GameObject.Find("Edge Cube Vertical 1").transform.position = new Vector3(26.81634f, 10.82906f, 0);
				GameObject.Find("Edge Cube Vertical 2").transform.position = new Vector3(34.9f, 12.2f, 0);
				GameObject.Find("Edge Cube Vertical 3").transform.position = new Vector3(42.9f, 14.7f, 0);
				GameObject.Find("Edge Cube Vertical 4").transform.position = new Vector3(50.68f, 17.62f, 0);
				GameObject.Find("Edge Cube Horisontal").transform.position = new Vector3(58.65f, 20, 0);
			}
			//W9L4
			if (SceneManager.GetActiveScene().name == "W9L4") {
				GameObject.Find("Small Circle").transform.position = new Vector3(-12.13f, 9.662445f, 0);
				GameObject.Find("Medium Circle").transform.position = new Vector3(7.278979f, 10.79994f, 0);
				// Zeroing the velocities after moving the circles stops them carrying their
				// earlier motion past the reset. Vector3.zero converts implicitly to the Vector2
				// velocity.
				GameObject.Find("Small Circle").GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				GameObject.Find("Medium Circle").GetComponent<Rigidbody2D>().velocity = Vector3.zero;
			}
		}
	}
}
