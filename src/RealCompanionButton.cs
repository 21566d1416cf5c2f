/*
 * A pressure button that triggers one scene change, once. A collision from the kind of object
 * chosen by interaction sets animate. The next FixedUpdate then starts the Animate coroutine that
 * slides the button, latches buttonPressed and calls ButtonFunction with buttonNumber. Once
 * buttonPressed is set, both collision handlers ignore every contact and FixedUpdate never fires
 * again. ButtonFunction finds scene objects by name and either opens a firewall or destroys a
 * wall.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class RealCompanionButton : MonoBehaviour
{
	public Transform buttonTransform;
	public bool buttonPressed;
	/// <summary>
	/// Set by the collision handlers and never cleared; it only marks a press that FixedUpdate has
	/// not yet handled.
	/// </summary>
	public bool animate;
	/// <summary>
	/// Animate uses only the first true flag in the order down, up, left, right; the constructor
	/// makes down the default.
	/// </summary>
	public bool animateDown;
	public bool animateUp;
	public bool animateLeft;
	public bool animateRight;
	/// <summary>
	/// Static, so every button shares this one distance per step, and changing it changes all of
	/// them.
	/// </summary>
	[NonSerialized]
	public static float animateSpeed = 0.01f;
	/// <summary>
	/// ButtonFunction compares this with ==, so it must hold an exact whole number from 0 to 8; any
	/// other value does nothing.
	/// </summary>
	public float buttonNumber;
	/// <summary>
	/// Which colliders may press: 0 Player or Companion, 1 Player only, 2 Companion only, 3 any
	/// non-static object with neither tag; Start tints the child sprite to match.
	/// </summary>
	public float interaction;

	public void Start () {
		buttonTransform = gameObject.GetComponent<Transform> ();
		// Mode 2 copies the colour of the object named Companion Sprite, so that object must be
		// active in the scene when Start runs.
		if (interaction == 0) GetComponentInChildren<SpriteRenderer> ().color = Color.blue;
		else if (interaction == 1) GetComponentInChildren<SpriteRenderer> ().color = Color.white;
		else if (interaction == 2) GetComponentInChildren<SpriteRenderer> ().color = GameObject.Find("Companion Sprite").GetComponent<SpriteRenderer>().color;
		else if (interaction == 3) GetComponentInChildren<SpriteRenderer> ().color = Color.green;
		else Debug.LogError("Invalid interaction number!");
	}

	public void FixedUpdate () {
		// The latch is set in the same step that starts the coroutine, so the slide and
		// ButtonFunction each run once per button.
		if (!buttonPressed && animate == true) {
			StartCoroutine(Animate());
			buttonPressed = true;
			ButtonFunction(buttonNumber);
		}
	}
	public void OnCollisionEnter2D (Collision2D c) {
		if (!buttonPressed) {
			if (interaction == 0) {
				if (c.gameObject.tag == "Companion" || (c.gameObject.tag == "Player")) {
					animate = true;
				}
			} else if (interaction == 1) {
				if (c.gameObject.tag == "Player") {
					animate = true;
				}
			} else if (interaction == 2) {
				if (c.gameObject.tag == "Companion") {
					animate = true;
				}
			} else if (interaction == 3) {
				// isStatic reads the other object's static flag, and the two tag tests leave out
				// Player and Companion, so only other movable objects qualify.
				if (c.gameObject.isStatic == false && c.gameObject.tag != "Player" && c.gameObject.tag != "Companion") {
					animate = true;
				}
			}
		}
	}
	/// <summary>
	/// Runs the same tests as OnCollisionEnter2D, so a contact ending presses the button just as a
	/// contact starting does.
	/// </summary>
	public void OnCollisionExit2D (Collision2D c) {
		if (!buttonPressed) {
			if (interaction == 0) {
				if (c.gameObject.tag == "Companion" || (c.gameObject.tag == "Player")) {
					animate = true;
				}
			} else if (interaction == 1) {
				if (c.gameObject.tag == "Player") {
					animate = true;
				}
			} else if (interaction == 2) {
				if (c.gameObject.tag == "Companion") {
					animate = true;
				}
			} else if (interaction == 3) {
				if (c.gameObject.isStatic == false && c.gameObject.tag != "Player" && c.gameObject.tag != "Companion") {
					animate = true;
				}
			}
		}
	}
	/// <summary>
	/// 100 steps of animateSpeed 0.01 move the button 1 world unit. Each step waits at least 0.01 s
	/// and at least one frame, so the slide lasts about 1 s or more.
	/// </summary>
	public IEnumerator Animate () {
		for (int i = 0; i < 100; i++) {
			if (animateDown == true) {
				buttonTransform.position = new Vector3 (buttonTransform.position.x, buttonTransform.position.y - animateSpeed, buttonTransform.position.z);
			} else if (animateUp == true) {
				buttonTransform.position = new Vector3 (buttonTransform.position.x, buttonTransform.position.y + animateSpeed, buttonTransform.position.z);
			} else if (animateLeft == true) {
				buttonTransform.position = new Vector3 (buttonTransform.position.x - animateSpeed, buttonTransform.position.y, buttonTransform.position.z);
			} else if (animateRight == true) {
				buttonTransform.position = new Vector3 (buttonTransform.position.x + animateSpeed, buttonTransform.position.y, buttonTransform.position.z);
			}
			yield return new WaitForSeconds (0.01f);
		}
	}
	/// <summary>
	/// Each case finds objects by name, so they must exist and be active when the press happens, or
	/// GetComponent on the null result throws.
	/// </summary>
	public void ButtonFunction (float n) {
		if (n == 0) {
			// A firewall case turns off the collider so bodies can pass, plays the sound, and runs
			// its three particle systems three times faster with emission stopped, so the flames
			// clear quickly.
			GameObject.Find ("Firewall").GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find ("Firewall").GetComponent<AudioSource>().Play();
			GameObject.Find ("Firewall Particles").GetComponent<ParticleSystem>().playbackSpeed = 3;
			GameObject.Find ("Firewall Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3;
			GameObject.Find ("Firewall Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3;
			// emission returns a module struct that writes through to its ParticleSystem, so
			// setting enabled on the local copy takes effect.
			var emission = GameObject.Find ("Firewall Particles").GetComponent<ParticleSystem>().emission;
			emission.enabled = false;
			var emission1 = GameObject.Find ("Firewall Particles Outline Orange").GetComponent<ParticleSystem>().emission;
			emission1.enabled = false;
			var emission2 = GameObject.Find ("Firewall Particles Outline White").GetComponent<ParticleSystem>().emission;
			emission2.enabled = false;
		}
		if (n == 1) {
			GameObject.Find ("Firewall 1").GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find ("Firewall 1").GetComponent<AudioSource>().Play();
			GameObject.Find ("Firewall 1 Particles").GetComponent<ParticleSystem>().playbackSpeed = 3;
			GameObject.Find ("Firewall 1 Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3;
			GameObject.Find ("Firewall 1 Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3;
			var emission3 = GameObject.Find ("Firewall 1 Particles").GetComponent<ParticleSystem>().emission;
			emission3.enabled = false;
			var emission4 = GameObject.Find ("Firewall 1 Particles Outline Orange").GetComponent<ParticleSystem>().emission;
			emission4.enabled = false;
			var emission5 = GameObject.Find ("Firewall 1 Particles Outline White").GetComponent<ParticleSystem>().emission;
			emission5.enabled = false;
		}
		if (n == 2) {
			// Cases 2 and 7 both destroy the first active object named Wall 1.
			Destroy (GameObject.Find ("Wall 1"));
		}
		if (n == 3) {
			Destroy (GameObject.Find ("Wall 2"));
		}
		if (n == 4) {
			GameObject.Find ("Firewall 2").GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find ("Firewall 2").GetComponent<AudioSource>().Play();
			GameObject.Find ("Firewall 2 Particles").GetComponent<ParticleSystem>().playbackSpeed = 3;
			GameObject.Find ("Firewall 2 Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3;
			GameObject.Find ("Firewall 2 Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3;
			// GetComponentInChildren checks the object itself before its children.
			var emission6 = GameObject.Find ("Firewall 2 Particles").GetComponentInChildren<ParticleSystem>().emission;
			emission6.enabled = false;
			var emission7 = GameObject.Find ("Firewall 2 Particles Outline Orange").GetComponent<ParticleSystem>().emission;
			emission7.enabled = false;
			var emission8 = GameObject.Find ("Firewall 2 Particles Outline White").GetComponent<ParticleSystem>().emission;
			emission8.enabled = false;
		}
		if (n == 5) {
			GameObject.Find ("Firewall 3").GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find ("Firewall 3").GetComponent<AudioSource>().Play();
			GameObject.Find ("Firewall 3 Particles").GetComponent<ParticleSystem>().playbackSpeed = 3;
			GameObject.Find ("Firewall 3 Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3;
			GameObject.Find ("Firewall 3 Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3;
			var emission9 = GameObject.Find ("Firewall 3 Particles").GetComponentInChildren<ParticleSystem>().emission;
			emission9.enabled = false;
			var emission10 = GameObject.Find ("Firewall 3 Particles Outline Orange").GetComponent<ParticleSystem>().emission;
			emission10.enabled = false;
			var emission11 = GameObject.Find ("Firewall 3 Particles Outline White").GetComponent<ParticleSystem>().emission;
			emission11.enabled = false;
		}
		if (n == 6) {
			GameObject.Find ("Firewall 4").GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find ("Firewall 4").GetComponent<AudioSource>().Play();
			GameObject.Find ("Firewall 4 Particles").GetComponent<ParticleSystem>().playbackSpeed = 3;
			GameObject.Find ("Firewall 4 Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3;
			GameObject.Find ("Firewall 4 Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3;
			var emission = GameObject.Find ("Firewall 4 Particles").GetComponentInChildren<ParticleSystem>().emission;
			emission.enabled = false;
			var emission1 = GameObject.Find ("Firewall 4 Particles Outline Orange").GetComponent<ParticleSystem>().emission;
			emission1.enabled = false;
			var emission2 = GameObject.Find ("Firewall 4 Particles Outline White").GetComponent<ParticleSystem>().emission;
			emission2.enabled = false;
		}
		if (n == 7) {
			Destroy (GameObject.Find ("Wall 1"));
		}
		if (n == 8) {
			Destroy (GameObject.Find ("Edge Cube"));
		}
	}
	/// <summary>
	/// Unity runs this before serialized values load, so it only sets the default.
	/// </summary>
	public RealCompanionButton () {
		animateDown = true;
	}
}
