/*
 * Keeps one persistent AudioSource playing a clip chosen from the name of the active scene. Start
 * keeps the object alive across scene loads, gives itself to the settings screen's script and
 * caches the AudioSource. On every fixed step, FixedUpdate sets the volume and then walks an
 * if/else chain that maps scene names to clip fields. A level scene only acts when the assigned
 * clip differs from its own: it swaps the clip in and calls Play if the source is idle, so
 * repeated ticks in the same level change nothing. Level Select also resets a saved mute
 * preference when it arrives, Main Menu plays its clip at zero volume, and any scene not in the
 * chain stops playback.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The GameObject must also have an AudioSource, because Start fetches it with GetComponent and
/// every FixedUpdate dereferences it.
/// </summary>
[System.Serializable]
public class MusicControl : MonoBehaviour
{
    /// <summary>
    /// Start overwrites this with the AudioSource on the same GameObject, so any value set in the
    /// Inspector is replaced. FixedUpdate then sets its volume, clip and playback on every tick.
    /// </summary>
    public AudioSource a;
    /// <summary>
    /// Ninety level clips, one for each scene named W1L1 through W9L10. FixedUpdate maps scene WnLm
    /// to field wnLm, so scene W3L7 uses w3L7. If two fields reference the same asset, moving
    /// between those two levels keeps the track playing, because the clip comparison sees no
    /// change.
    /// </summary>
    public AudioClip w1L1;
    public AudioClip w1L2;
    public AudioClip w1L3;
    public AudioClip w1L4;
    public AudioClip w1L5;
    public AudioClip w1L6;
    public AudioClip w1L7;
    public AudioClip w1L8;
    public AudioClip w1L9;
    public AudioClip w1L10;
    public AudioClip w2L1;
    public AudioClip w2L2;
    public AudioClip w2L3;
    public AudioClip w2L4;
    public AudioClip w2L5;
    public AudioClip w2L6;
    public AudioClip w2L7;
    public AudioClip w2L8;
    public AudioClip w2L9;
    public AudioClip w2L10;
    public AudioClip w3L1;
    public AudioClip w3L2;
    public AudioClip w3L3;
    public AudioClip w3L4;
    public AudioClip w3L5;
    public AudioClip w3L6;
    public AudioClip w3L7;
    public AudioClip w3L8;
    public AudioClip w3L9;
    public AudioClip w3L10;
    public AudioClip w4L1;
    public AudioClip w4L2;
    public AudioClip w4L3;
    public AudioClip w4L4;
    public AudioClip w4L5;
    public AudioClip w4L6;
    public AudioClip w4L7;
    public AudioClip w4L8;
    public AudioClip w4L9;
    public AudioClip w4L10;
    public AudioClip w5L1;
    public AudioClip w5L2;
    public AudioClip w5L3;
    public AudioClip w5L4;
    public AudioClip w5L5;
    public AudioClip w5L6;
    public AudioClip w5L7;
    public AudioClip w5L8;
    public AudioClip w5L9;
    public AudioClip w5L10;
    public AudioClip w6L1;
    public AudioClip w6L2;
    public AudioClip w6L3;
    public AudioClip w6L4;
    public AudioClip w6L5;
    public AudioClip w6L6;
    public AudioClip w6L7;
    public AudioClip w6L8;
    public AudioClip w6L9;
    public AudioClip w6L10;
    public AudioClip w7L1;
    public AudioClip w7L2;
    public AudioClip w7L3;
    public AudioClip w7L4;
    public AudioClip w7L5;
    public AudioClip w7L6;
    public AudioClip w7L7;
    public AudioClip w7L8;
    public AudioClip w7L9;
    public AudioClip w7L10;
    public AudioClip w8L1;
    public AudioClip w8L2;
    public AudioClip w8L3;
    public AudioClip w8L4;
    public AudioClip w8L5;
    public AudioClip w8L6;
    public AudioClip w8L7;
    public AudioClip w8L8;
    public AudioClip w8L9;
    public AudioClip w8L10;
    /// <summary>
    /// World 9 is the last world in the chain. A scene named W10L1, or any other name outside W1 to
    /// W9, falls through to the stop branch.
    /// </summary>
    public AudioClip w9L1;
    public AudioClip w9L2;
    public AudioClip w9L3;
    public AudioClip w9L4;
    public AudioClip w9L5;
    public AudioClip w9L6;
    public AudioClip w9L7;
    public AudioClip w9L8;
    public AudioClip w9L9;
    public AudioClip w9L10;
    /// <summary>
    /// Played in "Level Select". Arriving there from a scene with a different clip also sets the
    /// saved "MuteSetting" preference to 0.
    /// </summary>
    public AudioClip levelSelect;
    /// <summary>
    /// Main Menu assigns this on every tick but forces the volume to 0, so it plays silently. It
    /// still counts as the current clip, so going from Main Menu to Level Select takes the
    /// clip-change path there.
    /// </summary>
    public AudioClip titleScreen;
    /// <summary>
    /// Applied to the source on every fixed step in every scene except Main Menu. Any code holding
    /// this instance can change it, and the new value takes effect by the next FixedUpdate.
    /// AudioSource volume runs from 0 to 1, so the default 0.5 is half volume.
    /// </summary>
    public float volume = 0.5f;

    public virtual void Start()
    {
        // Keeps this GameObject, with its AudioSource and current clip, through scene loads. This
        // is what lets the clip comparisons in FixedUpdate see the clip left over from the
        // previous scene.
        DontDestroyOnLoad(gameObject);

        // GameObject.Find only returns an active object with this exact name. If none exists in
        // the scene where Start runs, settings is null and the next line throws before a is
        // cached.
        GameObject settings = GameObject.Find("Setting Screen");
        var script = settings.GetComponent<SettingsScreenScript>();
        // Gives the settings screen a reference to this instance. The link is made once, so it
        // only reaches the Setting Screen object found at startup.
        script.music = this;

        // If this GameObject has no AudioSource, a is null and every FixedUpdate fails on its
        // first access to a.
        a = this.GetComponent<AudioSource>();
        // Disabling and then re-enabling in the same call leaves the source enabled. Both steps
        // run before FixedUpdate touches volume or clip.
        a.enabled = false;
        a.enabled = true;
    }

    /// <summary>
    /// Runs at the fixed physics rate rather than once per frame, so a scene change is picked up on
    /// the next fixed step. The scene name is read again for each comparison. Matching uses C#
    /// string equality, which is exact and case-sensitive, so a scene named w1l1 would fall through
    /// to the stop branch.
    /// </summary>
    public virtual void FixedUpdate()
    {
        // Volume is set before the clip chain on every tick, so Main Menu is silent even on the
        // tick its clip is first assigned. Every other scene gets the current volume field,
        // including unlisted scenes that are stopped below.
        if(SceneManager.GetActiveScene().name == "Main Menu")
        {
            a.volume = 0;
        }
        else
        {
            a.volume = volume;
        }

        //World 1 Music
        if(SceneManager.GetActiveScene().name == "W1L1")
        {
            // The source is only touched when its clip differs from this level's clip, so after
            // the first tick in W1L1 nothing happens. Example: arriving from Level Select, a.clip
            // is levelSelect, so the test is true, w1L1 is assigned, and it is played if the
            // source is idle.
            if(a.clip != w1L1)
            {
                a.clip = w1L1;

                // isPlaying is read after the clip swap, and Play only runs if the source reports
                // it is not playing at that point.
                if(!a.isPlaying)
                {
                    // Start never calls Play itself, so the first playback comes from this call or
                    // from whichever branch matches the first scene.
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W1L2")
        {
            // Same pattern as W1L1 and every later level: compare, assign, then play if idle.
            // Nothing here restarts playback while a.clip already equals the level's clip. So a
            // source stopped with this clip still assigned stays silent in this scene.
            if(a.clip != w1L2)
            {
                a.clip = w1L2;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W1L3")
        {
            if(a.clip != w1L3)
            {
                a.clip = w1L3;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W1L4")
        {
            if(a.clip != w1L4)
            {
                a.clip = w1L4;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W1L5")
        {
            if(a.clip != w1L5)
            {
                a.clip = w1L5;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W1L6")
        {
            if(a.clip != w1L6)
            {
                a.clip = w1L6;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W1L7")
        {
            if(a.clip != w1L7)
            {
                a.clip = w1L7;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W1L8")
        {
            if(a.clip != w1L8)
            {
                a.clip = w1L8;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W1L9")
        {
            if(a.clip != w1L9)
            {
                a.clip = w1L9;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W1L10")
        {
            // This is the last World 1 branch. The chain continues with else if into World 2, so
            // at most one clip branch runs per tick.
            if(a.clip != w1L10)
            {
                a.clip = w1L10;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }

        //World 2 Music
        else if(SceneManager.GetActiveScene().name == "W2L1")
        {
            // World 2 mirrors World 1: scene W2Lm uses field w2Lm. Going from W1L10 to W2L1 with
            // different assets swaps the clip on the first fixed step in the new scene.
            if(a.clip != w2L1)
            {
                a.clip = w2L1;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W2L2")
        {
            if(a.clip != w2L2)
            {
                a.clip = w2L2;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W2L3")
        {
            if(a.clip != w2L3)
            {
                a.clip = w2L3;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W2L4")
        {
            if(a.clip != w2L4)
            {
                a.clip = w2L4;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W2L5")
        {
            if(a.clip != w2L5)
            {
                a.clip = w2L5;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W2L6")
        {
            if(a.clip != w2L6)
            {
                a.clip = w2L6;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W2L7")
        {
            if(a.clip != w2L7)
            {
                a.clip = w2L7;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W2L8")
        {
            if(a.clip != w2L8)
            {
                a.clip = w2L8;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W2L9")
        {
            if(a.clip != w2L9)
            {
                a.clip = w2L9;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W2L10")
        {
            if(a.clip != w2L10)
            {
                a.clip = w2L10;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }

        //World 3 Music
        else if(SceneManager.GetActiveScene().name == "W3L1")
        {
            // World 3 follows the same mapping. An unassigned clip field is null; if a.clip is
            // also null, the comparison is false and the branch leaves the source unchanged.
            if(a.clip != w3L1)
            {
                a.clip = w3L1;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W3L2")
        {
            if(a.clip != w3L2)
            {
                a.clip = w3L2;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W3L3")
        {
            if(a.clip != w3L3)
            {
                a.clip = w3L3;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W3L4")
        {
            if(a.clip != w3L4)
            {
                a.clip = w3L4;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W3L5")
        {
            if(a.clip != w3L5)
            {
                a.clip = w3L5;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W3L6")
        {
            if(a.clip != w3L6)
            {
                a.clip = w3L6;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W3L7")
        {
            if(a.clip != w3L7)
            {
                a.clip = w3L7;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W3L8")
        {
            if(a.clip != w3L8)
            {
                a.clip = w3L8;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W3L9")
        {
            if(a.clip != w3L9)
            {
                a.clip = w3L9;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W3L10")
        {
            if(a.clip != w3L10)
            {
                a.clip = w3L10;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }

        //World 4 Music
        else if(SceneManager.GetActiveScene().name == "W4L1")
        {
            // World 4 follows the same mapping. Every branch compares against a different exact
            // name, so only one can match the active scene and the order of the branches does not
            // change which clip is chosen.
            if(a.clip != w4L1)
            {
                a.clip = w4L1;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W4L2")
        {
            if(a.clip != w4L2)
            {
                a.clip = w4L2;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W4L3")
        {
            if(a.clip != w4L3)
            {
                a.clip = w4L3;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W4L4")
        {
            if(a.clip != w4L4)
            {
                a.clip = w4L4;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W4L5")
        {
            if(a.clip != w4L5)
            {
                a.clip = w4L5;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W4L6")
        {
            if(a.clip != w4L6)
            {
                a.clip = w4L6;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W4L7")
        {
            if(a.clip != w4L7)
            {
                a.clip = w4L7;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W4L8")
        {
            if(a.clip != w4L8)
            {
                a.clip = w4L8;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W4L9")
        {
            if(a.clip != w4L9)
            {
                a.clip = w4L9;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W4L10")
        {
            if(a.clip != w4L10)
            {
                a.clip = w4L10;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }

        //World 5 Music
        else if(SceneManager.GetActiveScene().name == "W5L1")
        {
            // World 5 follows the same mapping. Several fixed steps can run in one rendered frame,
            // or none at all. Because the branch only acts on a clip change, extra ticks in a
            // World 5 level do nothing once the clip is set.
            if(a.clip != w5L1)
            {
                a.clip = w5L1;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W5L2")
        {
            if(a.clip != w5L2)
            {
                a.clip = w5L2;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W5L3")
        {
            if(a.clip != w5L3)
            {
                a.clip = w5L3;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W5L4")
        {
            if(a.clip != w5L4)
            {
                a.clip = w5L4;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W5L5")
        {
            if(a.clip != w5L5)
            {
                a.clip = w5L5;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W5L6")
        {
            if(a.clip != w5L6)
            {
                a.clip = w5L6;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W5L7")
        {
            if(a.clip != w5L7)
            {
                a.clip = w5L7;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W5L8")
        {
            if(a.clip != w5L8)
            {
                a.clip = w5L8;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W5L9")
        {
            if(a.clip != w5L9)
            {
                a.clip = w5L9;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W5L10")
        {
            if(a.clip != w5L10)
            {
                a.clip = w5L10;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }

        //World 6 Music
        else if(SceneManager.GetActiveScene().name == "W6L1")
        {
            // Reaching a World 6 scene costs a string comparison against each of the 50 earlier
            // level names, on every tick.
            if(a.clip != w6L1)
            {
                a.clip = w6L1;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W6L2")
        {
            if(a.clip != w6L2)
            {
                a.clip = w6L2;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W6L3")
        {
            if(a.clip != w6L3)
            {
                a.clip = w6L3;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W6L4")
        {
            if(a.clip != w6L4)
            {
                a.clip = w6L4;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W6L5")
        {
            if(a.clip != w6L5)
            {
                a.clip = w6L5;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W6L6")
        {
            if(a.clip != w6L6)
            {
                a.clip = w6L6;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W6L7")
        {
            if(a.clip != w6L7)
            {
                a.clip = w6L7;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W6L8")
        {
            if(a.clip != w6L8)
            {
                a.clip = w6L8;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W6L9")
        {
            if(a.clip != w6L9)
            {
                a.clip = w6L9;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W6L10")
        {
            if(a.clip != w6L10)
            {
                a.clip = w6L10;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }

        //World 7 Music
        else if(SceneManager.GetActiveScene().name == "W7L1")
        {
            // World 7 follows the same mapping. Reloading the same level leaves a.clip on that
            // level's clip, for example w7L3, so the test is false and the track carries on
            // instead of starting over.
            if(a.clip != w7L1)
            {
                a.clip = w7L1;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W7L2")
        {
            if(a.clip != w7L2)
            {
                a.clip = w7L2;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W7L3")
        {
            if(a.clip != w7L3)
            {
                a.clip = w7L3;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W7L4")
        {
            if(a.clip != w7L4)
            {
                a.clip = w7L4;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W7L5")
        {
            if(a.clip != w7L5)
            {
                a.clip = w7L5;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W7L6")
        {
            if(a.clip != w7L6)
            {
                a.clip = w7L6;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W7L7")
        {
            if(a.clip != w7L7)
            {
                a.clip = w7L7;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W7L8")
        {
            if(a.clip != w7L8)
            {
                a.clip = w7L8;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W7L9")
        {
            if(a.clip != w7L9)
            {
                a.clip = w7L9;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W7L10")
        {
            if(a.clip != w7L10)
            {
                a.clip = w7L10;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }

        //World 8 Music
        else if(SceneManager.GetActiveScene().name == "W8L1")
        {
            // Example for World 8: going from W8L1 to W8L2 with different assets, the first tick
            // in W8L2 finds a.clip equal to w8L1. It then assigns w8L2 and calls Play only if
            // isPlaying is false.
            if(a.clip != w8L1)
            {
                a.clip = w8L1;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W8L2")
        {
            if(a.clip != w8L2)
            {
                a.clip = w8L2;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W8L3")
        {
            if(a.clip != w8L3)
            {
                a.clip = w8L3;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W8L4")
        {
            if(a.clip != w8L4)
            {
                a.clip = w8L4;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W8L5")
        {
            if(a.clip != w8L5)
            {
                a.clip = w8L5;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W8L6")
        {
            if(a.clip != w8L6)
            {
                a.clip = w8L6;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W8L7")
        {
            if(a.clip != w8L7)
            {
                a.clip = w8L7;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W8L8")
        {
            if(a.clip != w8L8)
            {
                a.clip = w8L8;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W8L9")
        {
            if(a.clip != w8L9)
            {
                a.clip = w8L9;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W8L10")
        {
            if(a.clip != w8L10)
            {
                a.clip = w8L10;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }

        //World 9 Music
        else if(SceneManager.GetActiveScene().name == "W9L1")
        {
            // World 9 follows the same mapping and is the last world handled; a scene past W9L10
            // reaches the stop branch at the end.
            if(a.clip != w9L1)
            {
                a.clip = w9L1;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W9L2")
        {
            if(a.clip != w9L2)
            {
                a.clip = w9L2;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W9L3")
        {
            if(a.clip != w9L3)
            {
                a.clip = w9L3;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W9L4")
        {
            if(a.clip != w9L4)
            {
                a.clip = w9L4;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W9L5")
        {
            if(a.clip != w9L5)
            {
                a.clip = w9L5;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W9L6")
        {
            if(a.clip != w9L6)
            {
                a.clip = w9L6;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W9L7")
        {
            if(a.clip != w9L7)
            {
                a.clip = w9L7;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W9L8")
        {
            if(a.clip != w9L8)
            {
                a.clip = w9L8;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W9L9")
        {
            if(a.clip != w9L9)
            {
                a.clip = w9L9;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "W9L10")
        {
            // After W9L10, only the Level Select and Main Menu names remain before the stop
            // branch.
            if(a.clip != w9L10)
            {
                a.clip = w9L10;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }

        else if(SceneManager.GetActiveScene().name == "Level Select")
        {
            // A clip other than levelSelect means the player arrived from a scene with another
            // clip. That includes Main Menu, whose titleScreen clip is assigned on every tick
            // there.
            if(a.clip != levelSelect)
            {
                // This runs only on the tick the clip changes, not on every tick in Level Select.
                // Example: going from Level Select to an unlisted scene only stops playback and
                // leaves a.clip on levelSelect. Coming back to Level Select then skips this block,
                // so the preference is left as it was and the music is not restarted.
                PlayerPrefs.SetInt("MuteSetting", 0);

                a.clip = levelSelect;

                if(!a.isPlaying)
                {
                    a.Play();
                }
            }
        }
        else if(SceneManager.GetActiveScene().name == "Main Menu")
        {
            // Repeats the zero volume already set at the top of this method for this scene.
            a.volume = 0;

            // Unlike the level branches, this assignment has no change check, so it runs on every
            // tick spent in Main Menu.
            a.clip = titleScreen;

            // Playing at volume 0 keeps the source busy here. On the first tick in another listed
            // scene, the top of the method restores the volume, and that scene's comparison sees
            // titleScreen and swaps it out.
            if(!a.isPlaying)
            {
                a.Play();
            }
        }

        else
        {
            // Every scene not listed above lands here on every tick. Stop halts playback but
            // leaves a.clip as it was. So on returning to the scene whose clip is still assigned,
            // that branch neither swaps the clip nor calls Play.
            a.Stop();
        }
    }
}
