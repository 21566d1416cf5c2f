using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class DisappearingFloor : MonoBehaviour
{
    public bool disappearing;

    public bool latestCollisionIsPlayer; //disables jump as should only stop player...
    public GameObject canvas;

    [NonSerialized]
    public static float fadeSpeed = 0.03f;

    [NonSerialized]
    public static float waitTime = 6;

    // Use this for initialization
    public virtual void Start()
    {
        //Finds the canvas when the new scene loads. references it in the code. Allows to enable/disable jump
        canvas = GameObject.Find("Canvas");
    }

    // FixedUpdate is called once per physics step
    public virtual void FixedUpdate()
    {
        if (disappearing == true)
        {
            // Alpha drops by fadeSpeed each physics step: at 0.03 from 1 it passes zero on the
            // 34th step, about 0.68 s at the default 0.02 s step, and ends a little below zero.
            if (gameObject.GetComponent<SpriteRenderer>().color.a > 0) //if it is still visible, keep fading it out
            {
                float fade_var = gameObject.GetComponent<SpriteRenderer>().color.a - fadeSpeed; //looks up the object being studied refences its color component, and returns a flaot variable of the vlaue of its alpha. takes away by a specific number to get a new alpha value
                Color fade_var_colorvalue = gameObject.GetComponent<SpriteRenderer>().color; //copies the current color
                fade_var_colorvalue.a = fade_var; //Takes the alpha value of the new float variable created and sets it color's reference to the referenced object
                gameObject.GetComponent<SpriteRenderer>().color = fade_var_colorvalue; //sets the object back to its correct color.
            }
            if (gameObject.GetComponent<SpriteRenderer>().color.a <= 0) //if invisible run code
            {
                // The collider goes off only once fully invisible, so the floor still holds
                // whatever stands on it while it fades.
                gameObject.GetComponent<BoxCollider2D>().enabled = false; //need this here as coroutine would disable jump for user for a few seconds, if it couldn't see this
                // Cleared once the jump is blocked, so one DisableJump starts for each player
                // touch, not one every step while the floor stays invisible.
                if (latestCollisionIsPlayer == true) //new loop only runs if a user has touched the disapearing floor, not a companion.
                {
                    StartCoroutine(canvas.GetComponent<UniversalControls>().DisableJump()); //starts a coroutine function that runs the rest of the script after a specified amount of time. in this case disables jump
                    latestCollisionIsPlayer = false;
                }
            }
        }

        else if (disappearing == false)
        {
            // Alpha climbs back by the same step and can overshoot 1 slightly, which the >= 1
            // check below still accepts.
            if (gameObject.GetComponent<SpriteRenderer>().color.a < 1) //if it is not matching the max opacity
            {
                float fade_var = gameObject.GetComponent<SpriteRenderer>().color.a + fadeSpeed; //looks up the object being studied refences its color component, and returns a flaot variable of the vlaue of its alpha. adds a specific number to get a new alpha value
                Color fade_var_colorvalue = gameObject.GetComponent<SpriteRenderer>().color; //copies the current color
                fade_var_colorvalue.a = fade_var; //Takes the alpha value of the new float variable created and sets it color's reference to the referenced object
                gameObject.GetComponent<SpriteRenderer>().color = fade_var_colorvalue; //sets the object back to its correct color.
            }
            if (gameObject.GetComponent<SpriteRenderer>().color.a >= 1) //once it matches the max opacity/1
            {
                // Blocking returns only after full opacity, so a half-faded floor can be walked
                // through.
                gameObject.GetComponent<BoxCollider2D>().enabled = true; // enables the platforms ability to have colliders
            }
        }
    }
    public virtual void OnCollisionEnter2D(Collision2D c)
    {
        // Static colliders never trigger the fade, so touching level geometry does nothing.
        if (c.gameObject.isStatic == false) //ensures that the script has nothing to do with any static objects
        {
            if (c.gameObject.tag != "Companion") //ensures that it is not a companion touching the disappearing floor.
            {
                // Only a fully opaque floor starts a fade, so touches while it is fading or
                // returning do not restart the wait or stack another ReAppear.
                if (gameObject.GetComponent<SpriteRenderer>().color.a >= 1) //if the floor is visible
                {
                    disappearing = true; //sets boolean value to true, meaning its going to start disappearing
                    StartCoroutine(ReAppear()); //starts the coroutine and wait for x letter of seconds to prevent from going back and forth too quick
                }
            }

            // Set on every non-static touch, so whichever non-static object touched last decides
            // whether jump gets disabled, even a companion that itself cannot start the fade.
            if (c.gameObject.tag == "Player") //if the object is the player, returns boolean as true
            {
                 latestCollisionIsPlayer = true;
            }
            else //if the object is anything else, returns boolean as false
            {
                 latestCollisionIsPlayer = false;
            }
        }
    }

    public virtual IEnumerator ReAppear()
    {
        // The wait counts from the touch, not from full invisibility: with the default 6 s and
        // about 0.68 s of fading, the floor stays gone roughly 5.3 s before fading back in.
        yield return new WaitForSeconds(waitTime); //determines how long before the floor starts to reappear
        disappearing = false;
    }

    public virtual void Main()
    {
    }
}
