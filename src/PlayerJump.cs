/*
 * Moves nine bodies, found by the names "Liquid 0" to "Liquid 8", upward together. Start caches
 * their Rigidbody2D components. While both climb flags are set, FixedUpdate gives all nine a small
 * upward impulse on every physics step. Jump gives them a larger impulse, at most once per 0.08
 * seconds. Start must run before either method, because both use the cached references.
 */
using UnityEngine;

[System.Serializable]
public class PlayerJump : MonoBehaviour
{
public bool climbing;
public bool climbAllowed;
public float lastSecThatJumped;
[System.NonSerialized]
public static float climbForce = 10.0f/(1000.0f);
[System.NonSerialized]
public static float jumpForce = 140.0f/1000.0f;

/// <summary>
/// Set in Start; if a name is absent, Find returns null and the GetComponent call throws.
/// </summary>
public Rigidbody2D l0RB;
public Rigidbody2D l1RB;
public Rigidbody2D l2RB;
public Rigidbody2D l3RB;
public Rigidbody2D l4RB;
public Rigidbody2D l5RB;
public Rigidbody2D l6RB;
public Rigidbody2D l7RB;
public Rigidbody2D l8RB;

public void Start ()
{
l0RB = GameObject.Find( "Liquid 0" ).GetComponent<Rigidbody2D>();
l1RB = GameObject.Find( "Liquid 1" ).GetComponent<Rigidbody2D>();
l2RB = GameObject.Find( "Liquid 2" ).GetComponent<Rigidbody2D>();
l3RB = GameObject.Find( "Liquid 3" ).GetComponent<Rigidbody2D>();
l4RB = GameObject.Find( "Liquid 4" ).GetComponent<Rigidbody2D>();
l5RB = GameObject.Find( "Liquid 5" ).GetComponent<Rigidbody2D>();
l6RB = GameObject.Find( "Liquid 6" ).GetComponent<Rigidbody2D>();
l7RB = GameObject.Find( "Liquid 7" ).GetComponent<Rigidbody2D>();
l8RB = GameObject.Find( "Liquid 8" ).GetComponent<Rigidbody2D>();
}

public void FixedUpdate (
) {
// Both flags must be true, and the impulse repeats each fixed step, so upward velocity keeps
// building while climbing.
if( ( this.climbAllowed && this.climbing ) ){//if we are able
l0RB.AddForce( new Vector2(0,climbForce), ForceMode2D.Impulse );
l1RB.AddForce( new Vector2(0,climbForce), ForceMode2D.Impulse );
l2RB.AddForce( new Vector2(0,climbForce), ForceMode2D.Impulse );
l3RB.AddForce( new Vector2(0,climbForce), ForceMode2D.Impulse );
l4RB.AddForce( new Vector2(0,climbForce), ForceMode2D.Impulse );
l5RB.AddForce( new Vector2(0,climbForce), ForceMode2D.Impulse );
l6RB.AddForce( new Vector2(0,climbForce), ForceMode2D.Impulse );
l7RB.AddForce( new Vector2(0,climbForce), ForceMode2D.Impulse );
l8RB.AddForce( new Vector2(0,climbForce), ForceMode2D.Impulse );
}
}

public void Jump ()
{


// This coroutine starts on every call, even when the time check below rejects the jump.
UnityEngine.GameObject.Find("Canvas").GetComponent<UniversalControls>().StartCoroutine(UnityEngine.GameObject.Find("Canvas").GetComponent<UniversalControls>().DisableJump()); 
// If the last jump was at 1.00s, a call at 1.05 fails because 1.08 is not below 1.05, while a call
// at 1.09 passes.
if( lastSecThatJumped+.08f < Time.time ){

lastSecThatJumped = Time.time;

			// A random pitch between 1 and 1.2 makes repeated jump sounds differ.
			if( gameObject.name == "Liquid 0" ){ //we only do the jump sound for the first liquid cube
			float n = 0;
			n = UnityEngine.Random.Range(1f,1.2f);
            GetComponent<AudioSource>().pitch = n;
            GetComponent<AudioSource>().Play ();
			}
// All nine bodies get the same impulse, so they rise together.
l0RB.AddForce( new Vector2(0,jumpForce), ForceMode2D.Impulse );
l1RB.AddForce( new Vector2(0,jumpForce), ForceMode2D.Impulse );
l2RB.AddForce( new Vector2(0,jumpForce), ForceMode2D.Impulse );
l3RB.AddForce( new Vector2(0,jumpForce), ForceMode2D.Impulse );
l4RB.AddForce( new Vector2(0,jumpForce), ForceMode2D.Impulse );
l5RB.AddForce( new Vector2(0,jumpForce), ForceMode2D.Impulse );
l6RB.AddForce( new Vector2(0,jumpForce), ForceMode2D.Impulse );
l7RB.AddForce( new Vector2(0,jumpForce), ForceMode2D.Impulse );
l8RB.AddForce( new Vector2(0,jumpForce), ForceMode2D.Impulse );
}
}
}
