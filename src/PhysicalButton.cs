/*
 * Implements a one-shot button that is pressed by a qualifying collision and then fires a level
 * effect chosen by number. The collision enter and exit callbacks only raise the animate flag,
 * filtered by the interaction mode. FixedUpdate acts on that flag: it starts the slide animation,
 * latches buttonPressed and calls ButtonFunction once. After the latch every later collision is
 * ignored, so a button never resets. ButtonFunction finds scene objects by name and either opens
 * firewalls or destroys walls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PhysicalButton : MonoBehaviour
{
	/// <summary>
	/// Overwritten in Start with this object's own Transform, so any value set in the inspector is
	/// not kept.
	/// </summary>
	public Transform buttonTransform;
	/// <summary>
	/// Latch set in FixedUpdate on the first press; every callback checks it first, so the press
	/// happens at most once.
	/// </summary>
	public bool buttonPressed;
	/// <summary>
	/// Request flag raised by the collision callbacks and consumed by the next FixedUpdate.
	/// </summary>
	public bool animate;
	/// <summary>
	/// Direction flags for Animate. Only the first true flag in the order down, up, left, right is
	/// used, and down is true by default, so the others take effect only when it is cleared.
	/// </summary>
	public bool animateDown = true;
	public bool animateUp;
	public bool animateLeft;
	public bool animateRight;
	[NonSerialized]
	public static float animateSpeed = 0.01f;
	/// <summary>
	/// Selects the effect in ButtonFunction. It is compared to whole numbers, so a value such as
	/// 1.5 matches nothing and the press only animates.
	/// </summary>
	public float buttonNumber;
	
	/*
	 * 0 = protagonist or companion button
	 * 1 = protagonist button
	 * 2 = companion button
	 * 3 = box/object button
	*/
	public float interaction;
	
	public virtual void Start()
	{
		buttonTransform = gameObject.GetComponent<Transform>();
		
		// Tints the child sprite by mode; mode 2 copies the current color of the object named
		// Companion Sprite. Any other value only logs an error, and the collision callbacks then
		// never raise animate, so such a button cannot be pressed.
		if (interaction == 0)
		{
			GetComponentInChildren<SpriteRenderer>().color = Color.blue;
		}
		else if (interaction == 1)
		{
			GetComponentInChildren<SpriteRenderer>().color = Color.white;
		}
		else if (interaction == 2)
		{
			GetComponentInChildren<SpriteRenderer>().color = GameObject.Find("Companion Sprite").GetComponent<SpriteRenderer>().color;
		}
		else if (interaction == 3)
		{
			GetComponentInChildren<SpriteRenderer>().color = Color.green;
		}
		else
		{
			Debug.LogError("Invalid interaction number!");
		}
	}
	
	public virtual void FixedUpdate()
	{
		// The press takes effect on the next physics step after contact, and the latch is set
		// before ButtonFunction runs.
		if (!buttonPressed)
		{
			if (animate)
			{
				StartCoroutine(Animate());
				
				buttonPressed = true;
				
				ButtonFunction(buttonNumber);
			}
		}
	}
	
	public virtual void OnCollisionEnter2D(Collision2D c)
	{
		if (!buttonPressed)
		{
			if (interaction == 0)
			{
				if (c.gameObject.tag == "Companion" ||
				c.gameObject.tag == "Player")
				{
					animate = true;
				}
			}
			else if (interaction == 1)
			{
				if (c.gameObject.tag == "Player")
				{
					animate = true;
				}
			}
			else if (interaction == 2)
			{
				if (c.gameObject.tag == "Companion")
				{
					animate = true;
				}
			}
			else if (interaction == 3)
			{
				// Mode 3 accepts any non-static object not tagged Player or Companion, such as a
				// box.
				if (!(c.gameObject.isStatic) &&
				c.gameObject.tag != "Player" &&
				c.gameObject.tag != "Companion")
				{
					animate = true;
				}
			}
		}
	}
	
	public virtual void OnCollisionExit2D(Collision2D c)
	{
		// Applies the same filters as contact, so an object leaving the button also presses it;
		// once the latch is set this does nothing.
		if (!buttonPressed)
		{
			if (interaction == 0)
			{
				if (c.gameObject.tag == "Companion" ||
				c.gameObject.tag == "Player")
				{
					animate = true;
				}
			}
			else if (interaction == 1)
			{
				if (c.gameObject.tag == "Player")
				{
					animate = true;
				}
			}
			else if (interaction == 2)
			{
				if (c.gameObject.tag == "Companion")
				{
					animate = true;
				}
			}
			else if (interaction == 3)
			{
				if (!(c.gameObject.isStatic) &&
				c.gameObject.tag != "Player" &&
				c.gameObject.tag != "Companion")
				{
					animate = true;
				}
			}
		}
	}
	
	public virtual IEnumerator Animate()
	{
		int i = 0;
		// 100 steps with a 0.01 second wait each. A wait cannot end before the next frame, so the
		// slide lasts at least one second and longer at low frame rates.
		while (i < 100)
		{
			if (animateDown)
			{
				// Moves the world position, so the button slides along world axes regardless of
				// its parent's rotation.
				float newY = buttonTransform.position.y - animateSpeed;
				
				Vector3 position = buttonTransform.position;
				position.y = newY;
				buttonTransform.position = position;
			}
			else if (animateUp)
			{
				float newY = buttonTransform.position.y + animateSpeed;
				
				Vector3 position = buttonTransform.position;
				position.y = newY;
				buttonTransform.position = position;
			}
			else if (animateLeft)
			{
				float newX = buttonTransform.position.x - animateSpeed;
				
				Vector3 position = buttonTransform.position;
				position.x = newX;
				buttonTransform.position = position;
			}
			else if (animateRight)
			{
				float newX = buttonTransform.position.x + animateSpeed;
				
				Vector3 position = buttonTransform.position;
				position.x = newX;
				buttonTransform.position = position;
			}
			
			// If no direction flag is set, the loop still runs its 100 waits without moving
			// anything.
			yield return new WaitForSeconds(0.01f);
			
			i++;
		}
	}
	
	public virtual void ButtonFunction(float n)
	{
		// Numbers 0, 1, 4, 5 and 6 open a firewall. Its BoxCollider2D is disabled so bodies pass
		// through and no longer trigger ObjectBreak's Firewall-tag break. Its sound plays, and its
		// three particle systems run at triple speed with emission off, so existing particles
		// finish quickly and no new ones appear.
		if (n == 0)
		{
			GameObject.Find("Firewall").GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find("Firewall").GetComponent<AudioSource>().Play();
			GameObject.Find("Firewall Particles").GetComponent<ParticleSystem>().playbackSpeed = 3f;
			GameObject.Find("Firewall Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3f;
			GameObject.Find("Firewall Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3f;
			// The emission module is a handle onto the particle system, so setting enabled on the
			// local variable changes the system itself.
			var particlesEmission = GameObject.Find("Firewall Particles").GetComponent<ParticleSystem>().emission;
			particlesEmission.enabled = false;
			var orangeEmission = GameObject.Find("Firewall Particles Outline Orange").GetComponent<ParticleSystem>().emission;
			orangeEmission.enabled = false;
			var whiteEmission = GameObject.Find("Firewall Particles Outline White").GetComponent<ParticleSystem>().emission;
			whiteEmission.enabled = false;
		}
		
		if (n == 1)
		{
			GameObject.Find("Firewall 1").GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find("Firewall 1").GetComponent<AudioSource>().Play();
			GameObject.Find("Firewall 1 Particles").GetComponent<ParticleSystem>().playbackSpeed = 3f;
			GameObject.Find("Firewall 1 Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3f;
			GameObject.Find("Firewall 1 Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3f;
			var particlesEmission = GameObject.Find("Firewall 1 Particles").GetComponent<ParticleSystem>().emission;
			particlesEmission.enabled = false;
			var orangeEmission = GameObject.Find("Firewall 1 Particles Outline Orange").GetComponent<ParticleSystem>().emission;
			orangeEmission.enabled = false;
			var whiteEmission = GameObject.Find("Firewall 1 Particles Outline White").GetComponent<ParticleSystem>().emission;
			whiteEmission.enabled = false;
		}
		
		if (n == 2)
		{
			// Numbers 2 and 7 both destroy Wall 1, 3 destroys Wall 2 and 8 destroys Edge Cube; a
			// value without a branch does nothing.
			Destroy(GameObject.Find("Wall 1"));
		}
		
		if (n == 3)
		{
			Destroy(GameObject.Find("Wall 2"));
		}
		
		if (n == 4)
		{
			GameObject.Find("Firewall 2").GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find("Firewall 2").GetComponent<AudioSource>().Play();
			GameObject.Find("Firewall 2 Particles").GetComponent<ParticleSystem>().playbackSpeed = 3f;
			GameObject.Find("Firewall 2 Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3f;
			GameObject.Find("Firewall 2 Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3f;
			// GetComponentInChildren checks the named object itself before its children, so it
			// finds the same system as GetComponent when the system sits on that object.
			var particlesEmission = GameObject.Find("Firewall 2 Particles").GetComponentInChildren<ParticleSystem>().emission;
			particlesEmission.enabled = false;
			var orangeEmission = GameObject.Find("Firewall 2 Particles Outline Orange").GetComponent<ParticleSystem>().emission;
			orangeEmission.enabled = false;
			var whiteEmission = GameObject.Find("Firewall 2 Particles Outline White").GetComponent<ParticleSystem>().emission;
			whiteEmission.enabled = false;
		}
		
		if (n == 5)
		{
			GameObject.Find("Firewall 3").GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find("Firewall 3").GetComponent<AudioSource>().Play();
			GameObject.Find("Firewall 3 Particles").GetComponent<ParticleSystem>().playbackSpeed = 3f;
			GameObject.Find("Firewall 3 Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3f;
			GameObject.Find("Firewall 3 Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3f;
			var particlesEmission = GameObject.Find("Firewall 3 Particles").GetComponentInChildren<ParticleSystem>().emission;
			particlesEmission.enabled = false;
			var orangeEmission = GameObject.Find("Firewall 3 Particles Outline Orange").GetComponent<ParticleSystem>().emission;
			orangeEmission.enabled = false;
			var whiteEmission = GameObject.Find("Firewall 3 Particles Outline White").GetComponent<ParticleSystem>().emission;
			whiteEmission.enabled = false;
		}
		
		if (n == 6)
		{
			GameObject.Find("Firewall 4").GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find("Firewall 4").GetComponent<AudioSource>().Play();
			GameObject.Find("Firewall 4 Particles").GetComponent<ParticleSystem>().playbackSpeed = 3f;
			GameObject.Find("Firewall 4 Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3f;
			GameObject.Find("Firewall 4 Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3f;
			var particlesEmission = GameObject.Find("Firewall 4 Particles").GetComponentInChildren<ParticleSystem>().emission;
			particlesEmission.enabled = false;
			var orangeEmission = GameObject.Find("Firewall 4 Particles Outline Orange").GetComponent<ParticleSystem>().emission;
			orangeEmission.enabled = false;
			var whiteEmission = GameObject.Find("Firewall 4 Particles Outline White").GetComponent<ParticleSystem>().emission;
			whiteEmission.enabled = false;
		}
		
		if (n == 7)
		{
			Destroy(GameObject.Find("Wall 1"));
		}
		
		if (n == 8)
		{
			Destroy(GameObject.Find("Edge Cube"));
		}
	}
}
