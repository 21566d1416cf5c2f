using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Enemy from the first level pack. It patrols faster and takes time from the companion on contact.
/// </summary>
public class LP1Enemy : MonoBehaviour
{
	// This script replicates and enemy from the Legacy level pack, how these works is the same besides is it kills the Companion and gains some time
	
    //Ability values
    public float speed = 0.08f;
    /// <summary>
    /// This value is static, so it is shared by every LP1Enemy.
    /// </summary>
    public static float extraGravity = 5;
    public bool superMode; // Does three twice as much damage to companion
    public bool movementAllowed = true;
    public bool switchAllowed = true;
    public bool goingLeft = true;

	//Start ()
	//Purpose - Name enemy and apply super mode
	void Start ()
    {
        // Name gameObject (for script later)
        gameObject.name = "LP1 Enemy";

        // Increase speed and size
        if (superMode)
        {
            // Only this enemy moves at 0.24, three times the base speed.
            speed = 0.24f;
            gameObject.GetComponent<Transform>().localScale = new Vector3(16, 18.4f, gameObject.GetComponent<Transform>().localScale.z);
        }
	}
		
	//FixedUpdate ()
	//Purpose - move Left and Right
	void FixedUpdate ()
    {
        // Move enemy
        if (movementAllowed)
        {
            // Left
            if (goingLeft == true)
                GetComponent<Transform>().position = new Vector3(GetComponent<Transform>().position.x + -speed, GetComponent<Transform>().position.y, GetComponent<Transform>().position.z);

            // Right
            else
                GetComponent<Transform>().position = new Vector3(GetComponent<Transform>().position.x + speed, GetComponent<Transform>().position.y, GetComponent<Transform>().position.z);
        }
    }

    /// <summary>
    /// Enemies are matched by the name set in Start, so renaming the object breaks enemy-to-enemy
    /// turning.
    /// </summary>
    void OnCollisionEnter2D(Collision2D c)
    {
        // Switch direction when hit another enemy
        if (c.gameObject.name == "LP1 Enemy")
        {
            // Besides turning, a sideways impulse pushes the two apart so they do not stay
            // overlapped.
            SwitchDirection();

            // Move sides
            if (c.gameObject.GetComponent<Transform>().position.x <= gameObject.GetComponent<Transform>().position.x)
                gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(2, 0), ForceMode2D.Impulse);
            else
                gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(-2, 0), ForceMode2D.Impulse);
        }

        // Hit Companion
        if (c.gameObject.tag == "Companion")
        {
            // Super mode takes 10 units of companion time, twice the normal 5.
            if (superMode)
                StartCoroutine(GameObject.Find("Real Companion").GetComponent<RealCompanion>().DecreaseTime(10));
            else
                StartCoroutine(GameObject.Find("Real Companion").GetComponent<RealCompanion>().DecreaseTime(5));
        }
    }
    /// <summary>
    /// Walls with the excluded names are ones the enemy passes without turning.
    /// </summary>
    void OnTriggerEnter2D(Collider2D t)
    {
        // Wall (switch when not hitting side blocks)
        if (t.gameObject.tag == "Wall" && t.gameObject.name != "Jumpable Wall" && t.gameObject.name != "Bouncy Stuff" && t.gameObject.name != "Bouncy Stuff Mini")
            SwitchDirection();

        // Destroy when hit the void
        if (t.gameObject.name == "Void Particle Bottom LP1")
            Destroy(gameObject);
    }
    /// <summary>
    /// Also checked while staying in the trigger, so an enemy that spawns inside a wall still
    /// turns. The 0.1 s cooldown limits how often this happens.
    /// </summary>
    void OnTriggerStay2D(Collider2D t)
    {
        // Wall (switch when not hitting side blocks)
        if (t.gameObject.tag == "Wall" && t.gameObject.name != "Jumpable Wall" && t.gameObject.name != "Bouncy Stuff" && t.gameObject.name != "Bouncy Stuff Mini")
            SwitchDirection();
    }

    /// <summary>
    /// Same as Enemy.SwitchDirection, but with a hop of 8 instead of 4.
    /// </summary>
    public virtual void SwitchDirection()
    {
        if (switchAllowed)
        {
            // Add upwards force
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 8), ForceMode2D.Impulse);

            // Switch direction
            if (goingLeft == true)
                goingLeft = false;
            else
                goingLeft = true;

            StartCoroutine("RestartSwitch");
        }
    }

    public virtual IEnumerator RestartSwitch()
    {
        // Prevent another switch
        switchAllowed = false;

        // After small period of time, allow another switch
        yield return new WaitForSeconds(0.1f);
        switchAllowed = true;
    }
}
