/*
 * Breaks a 2D physics object when it is hit hard enough or touches a hazard-tagged object, then
 * fades and shrinks it before removing it. The collision callback decides whether to break and
 * starts the BreakObject coroutine. That coroutine turns the colliders into triggers, pins the
 * body and raises the fadeColor and shrink flags. FixedUpdate reads those flags on each physics
 * step to change the sprite color and scale, and the coroutine destroys the whole GameObject two
 * seconds later. In a fixed set of scenes Start removes the component, so the object cannot break
 * there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class ObjectBreak : MonoBehaviour
{
	/// <summary>
	/// Relative collision speed that must be exceeded to break; Start lowers it to 10 for objects
	/// named Small Box.
	/// </summary>
	public float breakForce = 14f;
	/// <summary>
	/// Set by BreakObject; while true, FixedUpdate moves the sprite toward transparent and lighter
	/// on every physics step.
	/// </summary>
	public bool fadeColor;
	/// <summary>
	/// Set by BreakObject; while true and the static gate below is also true, FixedUpdate shrinks
	/// the object on every physics step.
	/// </summary>
	public bool shrink;
	/// <summary>
	/// Static, so one value is shared by every instance. Each fixed step lowers alpha by this
	/// amount and raises red, green and blue by twice it, so at 0.05 an opaque sprite reaches alpha
	/// 0 after 20 steps.
	/// </summary>
	[NonSerialized]
	public static float fadeSpeed = 0.05f;
	/// <summary>
	/// Fraction of the current scale removed per fixed step: at 0.2 a scale of 1 becomes 0.8, then
	/// 0.64, then 0.512.
	/// </summary>
	[NonSerialized]
	public static float shrinkSpeed = 0.2f;
	/// <summary>
	/// Second condition on shrinking; when false, no instance shrinks even with shrink set.
	/// </summary>
	[NonSerialized]
	public static bool jalmeraApprovesThis = true;
	
	public virtual void Start()
	{
		// In any of the listed scenes the component removes itself, so the object has no breaking
		// behaviour there. Destroy is deferred to the end of the frame, so the name check below
		// still runs.
		if (SceneManager.GetActiveScene().name == "W9L1" ||
			SceneManager.GetActiveScene().name == "W9L2" ||
			SceneManager.GetActiveScene().name == "W9L3" ||
			SceneManager.GetActiveScene().name == "W9L4" ||
			SceneManager.GetActiveScene().name == "W9L5" ||
			SceneManager.GetActiveScene().name == "W9L6" ||
			SceneManager.GetActiveScene().name == "W9L7" ||
			SceneManager.GetActiveScene().name == "W9L8" ||
			SceneManager.GetActiveScene().name == "W9L9" ||
			SceneManager.GetActiveScene().name == "W9L10" ||
			SceneManager.GetActiveScene().name == "LP1L1" ||
			SceneManager.GetActiveScene().name == "LP1L2" ||
			SceneManager.GetActiveScene().name == "LP1L3" ||
			SceneManager.GetActiveScene().name == "LP1L4" ||
			SceneManager.GetActiveScene().name == "LP1L5" ||
			SceneManager.GetActiveScene().name == "LP1L6" ||
			SceneManager.GetActiveScene().name == "LP1L7" ||
			SceneManager.GetActiveScene().name == "LP1L8" ||
			SceneManager.GetActiveScene().name == "LP1L9" ||
			SceneManager.GetActiveScene().name == "LP1L10" ||
			SceneManager.GetActiveScene().name == "LP1L11" ||
			SceneManager.GetActiveScene().name == "LP1L12" ||
			SceneManager.GetActiveScene().name == "LP1L13" ||
			SceneManager.GetActiveScene().name == "LP1L14" ||
			SceneManager.GetActiveScene().name == "LP1L15" ||
			SceneManager.GetActiveScene().name == "LP1L16" ||
			SceneManager.GetActiveScene().name == "LP1L17" ||
			SceneManager.GetActiveScene().name == "LP1L18" ||
			SceneManager.GetActiveScene().name == "LP1L19" ||
			SceneManager.GetActiveScene().name == "LP1L20" ||
			SceneManager.GetActiveScene().name == "LP1L21" ||
			SceneManager.GetActiveScene().name == "LP1L22" ||
			SceneManager.GetActiveScene().name == "LP1L23" ||
			SceneManager.GetActiveScene().name == "LP1L24" ||
			SceneManager.GetActiveScene().name == "LP1L25" ||
			SceneManager.GetActiveScene().name == "LP1L26" ||
			SceneManager.GetActiveScene().name == "LP1L27" ||
			SceneManager.GetActiveScene().name == "LP1L28" ||
			SceneManager.GetActiveScene().name == "LP1L29" ||
			SceneManager.GetActiveScene().name == "LP1L30" ||
			SceneManager.GetActiveScene().name == "LP2L9")
		{
			Destroy(this);
		}
		
		if (gameObject.name == "Small Box")
		{
			breakForce = 10;
		}
	}
	
	public virtual void OnCollisionEnter2D(Collision2D c)
	{
		// Breaks only when the relative speed is strictly greater than breakForce: with the
		// default of 14, a hit at exactly 14 leaves the object whole, while a hit at 14.1 breaks
		// it.
		if (!(c.relativeVelocity.magnitude <= breakForce))
		{
			if (c.gameObject.tag == "Player")
			{
				// When the player is what hit it, the climbing flag is cleared on the PlayerJump
				// of each of the nine objects named Liquid 0 to Liquid 8 before the break starts.
				GameObject.Find("Liquid 0").GetComponent<PlayerJump>().climbing = false;
				GameObject.Find("Liquid 1").GetComponent<PlayerJump>().climbing = false;
				GameObject.Find("Liquid 2").GetComponent<PlayerJump>().climbing = false;
				GameObject.Find("Liquid 3").GetComponent<PlayerJump>().climbing = false;
				GameObject.Find("Liquid 4").GetComponent<PlayerJump>().climbing = false;
				GameObject.Find("Liquid 5").GetComponent<PlayerJump>().climbing = false;
				GameObject.Find("Liquid 6").GetComponent<PlayerJump>().climbing = false;
				GameObject.Find("Liquid 7").GetComponent<PlayerJump>().climbing = false;
				GameObject.Find("Liquid 8").GetComponent<PlayerJump>().climbing = false;
			}
			
			StartCoroutine(BreakObject());
		}
		
		// These tag checks ignore impact speed, so touching lava, a falling block, a Z block, an
		// explosion or a firewall breaks the object even when it is moving slowly.
		if (c.gameObject.tag == "Lava")
		{
			StartCoroutine(BreakObject());
		}
		
		if (c.gameObject.tag == "Falling Block")
		{
			StartCoroutine(BreakObject());
		}
		
		if (c.gameObject.tag == "Z Block")
		{
			StartCoroutine(BreakObject());
		}
		
		if (c.gameObject.tag == "Explosion")
		{
			StartCoroutine(BreakObject());
		}
		
		if (c.gameObject.tag == "Firewall")
		{
			StartCoroutine(BreakObject());
		}
	}
	
	public virtual void FixedUpdate()
	{
		// Each channel is read back from the renderer and written separately, so all four changes
		// add up within a single step.
		if (fadeColor)
		{
			float newAlpha = GetComponent<SpriteRenderer>().color.a - fadeSpeed;
			
			Color alphaColor = GetComponent<SpriteRenderer>().color;
			alphaColor.a = newAlpha;
			GetComponent<SpriteRenderer>().color = alphaColor;
			
			float newRed = GetComponent<SpriteRenderer>().color.r + (fadeSpeed * 2);
			
			Color redColor = GetComponent<SpriteRenderer>().color;
			redColor.r = newRed;
			GetComponent<SpriteRenderer>().color = redColor;
			
			float newGreen = GetComponent<SpriteRenderer>().color.g + (fadeSpeed * 2);
			
			Color greenColor = GetComponent<SpriteRenderer>().color;
			greenColor.g = newGreen;
			GetComponent<SpriteRenderer>().color = greenColor;
			
			float newBlue = GetComponent<SpriteRenderer>().color.b + (fadeSpeed * 2);
			
			Color blueColor = GetComponent<SpriteRenderer>().color;
			blueColor.b = newBlue;
			GetComponent<SpriteRenderer>().color = blueColor;
		}
		
		if (shrink && jalmeraApprovesThis)
		{
			// Each axis shrinks geometrically, so it approaches zero but a positive scale never
			// reaches it. The guard only keeps axes that are already zero or negative from
			// changing.
			if (!(gameObject.GetComponent<Transform>().localScale.x <= 0))
			{
				float newScaleX = gameObject.GetComponent<Transform>().localScale.x - (shrinkSpeed * GetComponent<Transform>().localScale.x);
				
				Vector3 scaleX = gameObject.GetComponent<Transform>().localScale;
				scaleX.x = newScaleX;
				gameObject.GetComponent<Transform>().localScale = scaleX;
			}
			
			if (!(gameObject.GetComponent<Transform>().localScale.y <= 0))
			{
				float newScaleY = gameObject.GetComponent<Transform>().localScale.y - (shrinkSpeed * GetComponent<Transform>().localScale.y);
				
				Vector3 scaleY = gameObject.GetComponent<Transform>().localScale;
				scaleY.y = newScaleY;
				gameObject.GetComponent<Transform>().localScale = scaleY;
			}
			
			if (!(gameObject.GetComponent<Transform>().localScale.z <= 0))
			{
				float newScaleZ = gameObject.GetComponent<Transform>().localScale.z - (shrinkSpeed * GetComponent<Transform>().localScale.z);
				
				Vector3 scaleZ = gameObject.GetComponent<Transform>().localScale;
				scaleZ.z = newScaleZ;
				gameObject.GetComponent<Transform>().localScale = scaleZ;
			}
		}
	}
	
	/// <summary>
	/// Started by OnCollisionEnter2D; everything before the wait happens in the same frame as the
	/// collision.
	/// </summary>
	public virtual IEnumerator BreakObject()
	{
		// Turning the colliders into triggers lets other bodies pass through the breaking object
		// instead of resting on it or bouncing off it.
		if (gameObject.GetComponent<BoxCollider2D>())
		{
			gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
		}
		
		if (gameObject.GetComponent<CircleCollider2D>())
		{
			gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
		}
		
		// Freezing position and rotation holds the body in place while it fades and shrinks.
		if (gameObject.GetComponent<Rigidbody2D>())
		{
			gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY;
		}
		
		// Moves the object to layer 30 for the rest of its life.
		gameObject.layer = 30;
		
		// These flags hand the visual effect to FixedUpdate, which applies it on every physics
		// step until the object is destroyed.
		fadeColor = true;
		shrink = true;
		
		yield return new WaitForSeconds(2f);
		
		// Destroys the whole GameObject, not just this component, two seconds after the break
		// began.
		Destroy(gameObject);
	}
}
