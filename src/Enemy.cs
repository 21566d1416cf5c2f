/*
 * Drives a walking enemy. Each physics tick it slides its transform left or right at a shared
 * speed while pushing down with extra force. It turns around when it touches another enemy, a wall
 * or an object named "Button", and a short lockout keeps a single bump to one flip. Touching any
 * of the listed hazard tags starts Death, which other scripts can also start on this component.
 * Death strips the child colliders and gives the player credit if the player was the last thing
 * touched. It then freezes the enemy, and FixedUpdate shrinks and whitens it until it is destroyed
 * 0.3 s later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Enemy : MonoBehaviour
{
    // Total values
    public static float speed = 0.04f;
    /// <summary>
    /// Each fixed step during death lowers alpha by 0.05 and raises red, green and blue by twice
    /// that (0.1), so the sprite turns white as it fades.
    /// </summary>
    public static float fadeSpeed = 0.05f;
    /// <summary>
    /// Subtracted from each scale axis per fixed step while that axis is above zero, so an axis at
    /// 0.02 ends at -0.01 and then stops changing.
    /// </summary>
    public static float shrinkSpeed = 0.03f;

    // Ability values
    public float extraGravity = 5;
    /// <summary>
    /// Also gates the extra gravity, so clearing it in Death stops both sliding and the added
    /// downward push.
    /// </summary>
    public bool movementAllowed = true;
    /// <summary>
    /// Cleared by RestartSwitch for 0.1 s after each turn.
    /// </summary>
    public bool switchAllowed = true;
    public bool goingLeft = true;
    /// <summary>
    /// Set together with fadeColor by Death; FixedUpdate then animates both.
    /// </summary>
    public bool shrink = false;
    public bool fadeColor = false;
    /// <summary>
    /// Guards the death sequence so that repeated Death calls only strip colliders again.
    /// </summary>
    public bool dying = false;
    /// <summary>
    /// Rewritten on every collision, so any later non-player contact clears the player's credit for
    /// the kill.
    /// </summary>
    public bool lastCollisionWithPlayer = false;

    // Other
    public GameObject deathParticles;
    /// <summary>
    /// Stays null when the scene has no "TrophieManager" object; Death checks it before use.
    /// </summary>
    public TrophieManager trophieManager;

	// Start ()
	// Purpose - Find relevant objects
	void Start ()
    {
        // Find manager
        if (GameObject.Find("TrophieManager"))
            trophieManager = GameObject.Find("TrophieManager").GetComponent<TrophieManager>();
	}
		
	// FixedUpdate ()
	// Purpose - Continually move enemy in direction specified by goingLeft
	void FixedUpdate ()
    {
		// Move left
        if (movementAllowed)
            if (goingLeft == true)
            {
                // The push is a normal force added every step, while horizontal motion below moves
                // the transform directly, so the walking speed does not depend on the physics.
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -extraGravity));
                GetComponent<Transform>().position = new Vector3(GetComponent<Transform>().position.x + -speed, GetComponent<Transform>().position.y, GetComponent<Transform>().position.z);
            }

            // Move right
            else
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -extraGravity));
                GetComponent<Transform>().position = new Vector3(GetComponent<Transform>().position.x + speed, GetComponent<Transform>().position.y, GetComponent<Transform>().position.z);
            }

        // Fade
        if (fadeColor)
        {
            // Fade alpha
            gameObject.GetComponentInChildren<SpriteRenderer>().color = new Color(gameObject.GetComponentInChildren<SpriteRenderer>().color.r, gameObject.GetComponentInChildren<SpriteRenderer>().color.g, gameObject.GetComponentInChildren<SpriteRenderer>().color.b,gameObject.GetComponentInChildren<SpriteRenderer>().color.a - fadeSpeed);

            // Fade red
            gameObject.GetComponentInChildren<SpriteRenderer>().color = new Color(gameObject.GetComponentInChildren<SpriteRenderer>().color.r + fadeSpeed * 2, gameObject.GetComponentInChildren<SpriteRenderer>().color.g, gameObject.GetComponentInChildren<SpriteRenderer>().color.b,gameObject.GetComponentInChildren<SpriteRenderer>().color.a);
            
            // Fade green
            gameObject.GetComponentInChildren<SpriteRenderer>().color = new Color(gameObject.GetComponentInChildren<SpriteRenderer>().color.r, gameObject.GetComponentInChildren<SpriteRenderer>().color.g + fadeSpeed * 2, gameObject.GetComponentInChildren<SpriteRenderer>().color.b,gameObject.GetComponentInChildren<SpriteRenderer>().color.a);
            
            // Fade blue
            gameObject.GetComponentInChildren<SpriteRenderer>().color = new Color(gameObject.GetComponentInChildren<SpriteRenderer>().color.r, gameObject.GetComponentInChildren<SpriteRenderer>().color.g, gameObject.GetComponentInChildren<SpriteRenderer>().color.b + fadeSpeed * 2,gameObject.GetComponentInChildren<SpriteRenderer>().color.a);
        }

        // Shrink
        if (shrink)
        {
            // Each axis is checked separately, so an axis that reaches zero stops while the others
            // keep shrinking.
            if (gameObject.GetComponent<Transform>().localScale.x > 0)
                gameObject.GetComponent<Transform>().localScale = new Vector3(gameObject.GetComponent<Transform>().localScale.x - shrinkSpeed, gameObject.GetComponent<Transform>().localScale.y, gameObject.GetComponent<Transform>().localScale.z);

            if (gameObject.GetComponent<Transform>().localScale.y > 0)
                gameObject.GetComponent<Transform>().localScale = new Vector3(gameObject.GetComponent<Transform>().localScale.x, gameObject.GetComponent<Transform>().localScale.y - shrinkSpeed, gameObject.GetComponent<Transform>().localScale.z);

            if (gameObject.GetComponent<Transform>().localScale.z > 0)
                gameObject.GetComponent<Transform>().localScale = new Vector3(gameObject.GetComponent<Transform>().localScale.x, gameObject.GetComponent<Transform>().localScale.y, gameObject.GetComponent<Transform>().localScale.z - shrinkSpeed);
        }
    }

    /// <summary>
    /// Every tag is tested on its own, so an object whose tag matches several checks triggers each
    /// matching action.
    /// </summary>
    void OnCollisionEnter2D(Collision2D c)
    {
        // Check if hit the player
        if (c.gameObject.tag == "Player")
            lastCollisionWithPlayer = true;
        else
            lastCollisionWithPlayer = false;

        // Switch direction when run into anything relevant
        if (c.gameObject.tag == "Enemy")
            SwitchDirection();

        // Dying enemies are retagged "Wall", so walkers that bump a corpse turn around as well.
        if (c.gameObject.tag == "Wall")
            SwitchDirection();

        // Matched by name, not tag, unlike the other checks.
        if (c.gameObject.name == "Button")
            SwitchDirection();

        // Destroy if hit death objects
        if (c.gameObject.tag == "Spike")
            StartCoroutine(Death());

        if (c.gameObject.tag == "Lava")
            StartCoroutine(Death());

        if (c.gameObject.tag == "Falling Block")
            StartCoroutine(Death());

        if (c.gameObject.tag == "Z Block")
            StartCoroutine(Death());

        if (c.gameObject.tag == "Explosion")
            StartCoroutine(Death());

        if (c.gameObject.tag == "Firewall")
            StartCoroutine(Death());

        if (c.gameObject.tag == "Player Bomb Explosion")
            StartCoroutine(Death());
    }

    /// <summary>
    /// EnemySwitch also calls this from trigger zones, so a wall can reach it through both a
    /// collision and a trigger in the same instant; the lockout lets only the first one flip the
    /// direction.
    /// </summary>
    public virtual void SwitchDirection()
    {
        if (switchAllowed)
        {
            // Add upwards force
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 4), ForceMode2D.Impulse);

            // Switch direction
            if (goingLeft == true)
                goingLeft = false;
            else
                goingLeft = true;

            // Started by its string name, so renaming RestartSwitch silently stops the lockout
            // from being lifted.
            StartCoroutine("RestartSwitch");
        }
    }

    public virtual IEnumerator RestartSwitch()
    {
        // Prevent another switch
        switchAllowed = false;

        // After small period of time, allow another switch
        yield return new WaitForSeconds(0.1f);
        // Until this runs, every SwitchDirection call is ignored.
        switchAllowed = true;
    }

    /// <summary>
    /// The collider and credit steps run on every call. The freeze, spawn and destroy part runs
    /// only once, because dying is set before the wait.
    /// </summary>
    public virtual IEnumerator Death()
    {
        // Check if died due to player
        if (lastCollisionWithPlayer)
        {
            // Clearing this flag records that the player has killed at least one enemy.
            if (trophieManager)
                trophieManager.noEnemiesKilled = false;

            // Needs an object named "Canvas" with UniversalControls, or the lookup throws.
            StartCoroutine(GameObject.Find("Canvas").GetComponent<UniversalControls>().DisableJump());
        }

        // Destroy left and right colliders
        if (transform)
        {
            // transform.Find returns null when the child is already gone, as on a repeated Death
            // call.
            if (transform.Find("Enemy Left Collider"))
                Destroy(transform.Find("Enemy Left Collider").gameObject);

            if (transform.Find("Enemy Right Collider"))
                Destroy(transform.Find("Enemy Right Collider").gameObject);
        }

        // Destroy shadow colliders
        if (transform.Find("Enemy Shadow Colliders"))
            Destroy(transform.Find("Enemy Shadow Colliders").gameObject);

        // Wait until finish function at this point
        if (dying == false)
        {
            // Death sequence

            // Update
            dying = true;
            // Other enemies and EnemySwitch triggers now treat the corpse as a wall and turn
            // around at it.
            gameObject.tag = "Wall";
            movementAllowed = false;
            // FixedUpdate picks up these two flags on the next step and animates the corpse until
            // it is destroyed.
            shrink = true;
            fadeColor = true;

            // Freeze the enemy in place
            GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;

            // Death particles
            Instantiate(deathParticles, GetComponent<Transform>().position, Quaternion.identity);

            // Destroy after a small period of time, but continually update
            yield return new WaitForSeconds(0.3f);
            // Reached 0.3 s after the freeze; by then about 15 default fixed steps have faded
            // alpha by roughly 0.75.
            Destroy(gameObject);
        }
    }
}
