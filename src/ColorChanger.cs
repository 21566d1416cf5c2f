/*
 * Tints the object it sits on with a color picked by the name of the active scene, once, when
 * Start runs. The static Color fields are a palette shared by every instance, so a value changed
 * at runtime lasts across scene loads and applies to every object that runs Start afterwards.
 * Start compares the scene name against fixed groups of names and writes the chosen color to
 * whichever of the object's SpriteRenderer and ParticleSystem exist. A scene outside every group
 * only logs an error and changes no color.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// ExecuteInEditMode makes Start run in the editor as well, so objects in an open scene are tinted
/// while editing, without entering play mode.
/// </summary>
[Serializable]
[ExecuteInEditMode]
public class ColorChanger : MonoBehaviour
{
    //sets the default color.
    [NonSerialized]
    public static Color dynamicColor1 = new Color(26f / 255f, 165f / 255f, 221f / 255f, 1);

    /// <summary>
    /// Static fields are never serialized by Unity, so each value here comes only from its
    /// initializer and cannot be set per object in the Inspector; changing one in code changes it
    /// for every ColorChanger that runs Start after the change.
    /// </summary>
    [NonSerialized]
    public static Color dynamicColor1Particle = new Color(0.1020608f, 0.6471588f, 0.8667667f, 1);

    [NonSerialized]
    public static Color dynamicColor2 = new Color(0.2412414f, 0.748f, 0.7132353f, 1);

    [NonSerialized]
    public static Color dynamicColor2Particle = new Color(0.2413414f, 0.7481f, 0.7133353f, 1);

    [NonSerialized]
    public static Color dynamicColor3 = new Color(0.07f, 0.794f, 0.345f, 1);

    [NonSerialized]
    public static Color dynamicColor3Particle = new Color(0.0701f, 0.7941f, 0.3451f, 1);

    [NonSerialized]
    public static Color dynamicColor4 = new Color(0.383f, 0.853f, 0.201f, 1);

    [NonSerialized]
    public static Color dynamicColor4Particle = new Color(0.3831f, 0.8531f, 0.2011f, 1);

    [NonSerialized]
    public static Color dynamicColor5 = new Color(0.527f, 0.33f, 0.735f, 1);

    [NonSerialized]
    public static Color dynamicColor5Particle = new Color(0.5271f, 0.3301f, 0.7351f, 1);

    [NonSerialized]
    public static Color dynamicColor6 = new Color(0.875f, 0.29f, 0.29f, 1);

    [NonSerialized]
    public static Color dynamicColor6Particle = new Color(0.2901f, 0.2901f, 0.2901f, 1);

    [NonSerialized]
    public static Color dynamicColor7 = new Color(0.941f, 0.443f, 0.277f, 1);

    [NonSerialized]
    public static Color dynamicColor7Particle = new Color(0.9411f, 0.4431f, 0.2771f, 1);

    [NonSerialized]
    public static Color dynamicColor8 = new Color(0.528f, 0.779f, 0.287f, 1);

    [NonSerialized]
    public static Color dynamicColor8Particle = new Color(0.5281f, 0.7791f, 0.2871f, 1);

    /// <summary>
    /// 25.5f / 255f works out to exactly 0.1 on each channel, a dark gray, and both the sprite and
    /// particle branches for the W9 scenes use this one value.
    /// </summary>
    [NonSerialized]
    public static Color dynamicColor9 = new Color(25.5f / 255f, 25.5f / 255f, 25.5f / 255f, 1);

    [NonSerialized]
    public static Color dynamicColor9Particle = new Color(0.1001f, 0.1001f, 0.1001f, 1);

    /// <summary>
    /// Reads as red 1, green 0.517, blue 0; every LP1 scene gives both sprites and particles this
    /// same value.
    /// </summary>
    [NonSerialized]
    public static Color dynamicColorLP1 = new Color(1f, 0.517f, 0f, 1);

    [NonSerialized]
    public static Color dynamicColorLP1Particle = new Color(0.0001f, 0.0001f, 0.0001f, 1);

    /// <summary>
    /// 51f / 255f is 0.2 on each channel; the LP2L9 branch gives sprites this value and gives
    /// particles the 0.2001 value below, the only branch where the two differ.
    /// </summary>
    [NonSerialized]
    public static Color dynamicColorBleh = new Color(51f / 255f, 51f / 255f, 51f / 255f, 1);

    [NonSerialized]
    public static Color dynamicColorBlehParticle = new Color(0.2001f, 0.2001f, 0.2001f, 1);

    // Use this for initialization
    public virtual void Start()
    {
        // Comparison is exact, case-sensitive string equality on the whole name, so "w1l1" or
        // "W1L1 " matches no group and falls through to the error branch. Each listed name appears
        // in only one group, so the order of the branches decides nothing. For example, "LP2L1"
        // takes this first branch and "LP2L9" takes the last named one. A new scene needs its
        // exact name added to one group, or it gets no tint.
        if (SceneManager.GetActiveScene().name == "W1L1" ||
                SceneManager.GetActiveScene().name == "W1L2" ||
                SceneManager.GetActiveScene().name == "W1L3" ||
                SceneManager.GetActiveScene().name == "W1L4" ||
                SceneManager.GetActiveScene().name == "W1L5" ||
                SceneManager.GetActiveScene().name == "W1L6" ||
                SceneManager.GetActiveScene().name == "W1L7" ||
                SceneManager.GetActiveScene().name == "W1L8" ||
                SceneManager.GetActiveScene().name == "W1L9" ||
                SceneManager.GetActiveScene().name == "W1L10" ||
                SceneManager.GetActiveScene().name == "LP2L1")
        {
            // GetComponent yields a missing component as a value that tests false, so an object
            // without a SpriteRenderer skips this step without error. The two checks are
            // independent: an object with both components gets both tinted, and one with neither
            // is left unchanged.
            if (GetComponent<SpriteRenderer>())
            {
                GetComponent<SpriteRenderer>().color = dynamicColor1;
            }
            if (GetComponent<ParticleSystem>())
            {
                // startColor sets the color of particles emitted from now on; particles already
                // alive keep the color they were born with.
                GetComponent<ParticleSystem>().startColor = dynamicColor1;
            }
        }

        else if (SceneManager.GetActiveScene().name == "W2L1" ||
                SceneManager.GetActiveScene().name == "W2L2" ||
                SceneManager.GetActiveScene().name == "W2L3" ||
                SceneManager.GetActiveScene().name == "W2L4" ||
                SceneManager.GetActiveScene().name == "W2L5" ||
                SceneManager.GetActiveScene().name == "W2L6" ||
                SceneManager.GetActiveScene().name == "W2L7" ||
                SceneManager.GetActiveScene().name == "W2L8" ||
                SceneManager.GetActiveScene().name == "W2L9" ||
                SceneManager.GetActiveScene().name == "W2L10" ||
                SceneManager.GetActiveScene().name == "LP2L2")
        {
            // Same pattern as the first branch; only the palette entry changes, here dynamicColor2
            // for the W2 scenes and LP2L2.
            if (GetComponent<SpriteRenderer>())
            {
                GetComponent<SpriteRenderer>().color = dynamicColor2;
            }
            if (GetComponent<ParticleSystem>())
            {
                GetComponent<ParticleSystem>().startColor = dynamicColor2;
            }
        }

        else if (SceneManager.GetActiveScene().name == "W3L1" ||
                SceneManager.GetActiveScene().name == "W3L2" ||
                SceneManager.GetActiveScene().name == "W3L3" ||
                SceneManager.GetActiveScene().name == "W3L4" ||
                SceneManager.GetActiveScene().name == "W3L5" ||
                SceneManager.GetActiveScene().name == "W3L6" ||
                SceneManager.GetActiveScene().name == "W3L7" ||
                SceneManager.GetActiveScene().name == "W3L8" ||
                SceneManager.GetActiveScene().name == "W3L9" ||
                SceneManager.GetActiveScene().name == "W3L10" ||
                SceneManager.GetActiveScene().name == "LP2L3")
        {
            // The W3 scenes and LP2L3 use dynamicColor3.
            if (GetComponent<SpriteRenderer>())
            {
                GetComponent<SpriteRenderer>().color = dynamicColor3;
            }
            if (GetComponent<ParticleSystem>())
            {
                GetComponent<ParticleSystem>().startColor = dynamicColor3;
            }
        }

        else if (SceneManager.GetActiveScene().name == "W4L1" ||
                SceneManager.GetActiveScene().name == "W4L2" ||
                SceneManager.GetActiveScene().name == "W4L3" ||
                SceneManager.GetActiveScene().name == "W4L4" ||
                SceneManager.GetActiveScene().name == "W4L5" ||
                SceneManager.GetActiveScene().name == "W4L6" ||
                SceneManager.GetActiveScene().name == "W4L7" ||
                SceneManager.GetActiveScene().name == "W4L8" ||
                SceneManager.GetActiveScene().name == "W4L9" ||
                SceneManager.GetActiveScene().name == "W4L10" ||
                SceneManager.GetActiveScene().name == "LP2L4")
        {
            // The W4 scenes and LP2L4 use dynamicColor4.
            if (GetComponent<SpriteRenderer>())
            {
                GetComponent<SpriteRenderer>().color = dynamicColor4;
            }
            if (GetComponent<ParticleSystem>())
            {
                GetComponent<ParticleSystem>().startColor = dynamicColor4;
            }
        }

        else if (SceneManager.GetActiveScene().name == "W5L1" ||
                SceneManager.GetActiveScene().name == "W5L2" ||
                SceneManager.GetActiveScene().name == "W5L3" ||
                SceneManager.GetActiveScene().name == "W5L4" ||
                SceneManager.GetActiveScene().name == "W5L5" ||
                SceneManager.GetActiveScene().name == "W5L6" ||
                SceneManager.GetActiveScene().name == "W5L7" ||
                SceneManager.GetActiveScene().name == "W5L8" ||
                SceneManager.GetActiveScene().name == "W5L9" ||
                SceneManager.GetActiveScene().name == "W5L10" ||
                SceneManager.GetActiveScene().name == "LP2L5")
        {
            // The W5 scenes and LP2L5 use dynamicColor5.
            if (GetComponent<SpriteRenderer>())
            {
                GetComponent<SpriteRenderer>().color = dynamicColor5;
            }
            if (GetComponent<ParticleSystem>())
            {
                GetComponent<ParticleSystem>().startColor = dynamicColor5;
            }
        }

        else if (SceneManager.GetActiveScene().name == "W6L1" ||
                SceneManager.GetActiveScene().name == "W6L2" ||
                SceneManager.GetActiveScene().name == "W6L3" ||
                SceneManager.GetActiveScene().name == "W6L4" ||
                SceneManager.GetActiveScene().name == "W6L5" ||
                SceneManager.GetActiveScene().name == "W6L6" ||
                SceneManager.GetActiveScene().name == "W6L7" ||
                SceneManager.GetActiveScene().name == "W6L8" ||
                SceneManager.GetActiveScene().name == "W6L9" ||
                SceneManager.GetActiveScene().name == "W6L10" ||
                SceneManager.GetActiveScene().name == "LP2L6")
        {
            // The W6 scenes and LP2L6 use dynamicColor6 for both components.
            if (GetComponent<SpriteRenderer>())
            {
                GetComponent<SpriteRenderer>().color = dynamicColor6;
            }
            if (GetComponent<ParticleSystem>())
            {
                GetComponent<ParticleSystem>().startColor = dynamicColor6;
            }
        }

        else if (SceneManager.GetActiveScene().name == "W7L1" ||
                SceneManager.GetActiveScene().name == "W7L2" ||
                SceneManager.GetActiveScene().name == "W7L3" ||
                SceneManager.GetActiveScene().name == "W7L4" ||
                SceneManager.GetActiveScene().name == "W7L5" ||
                SceneManager.GetActiveScene().name == "W7L6" ||
                SceneManager.GetActiveScene().name == "W7L7" ||
                SceneManager.GetActiveScene().name == "W7L8" ||
                SceneManager.GetActiveScene().name == "W7L9" ||
                SceneManager.GetActiveScene().name == "W7L10" ||
                SceneManager.GetActiveScene().name == "LP2L7")
        {
            // The W7 scenes and LP2L7 use dynamicColor7.
            if (GetComponent<SpriteRenderer>())
            {
                GetComponent<SpriteRenderer>().color = dynamicColor7;
            }
            if (GetComponent<ParticleSystem>())
            {
                GetComponent<ParticleSystem>().startColor = dynamicColor7;
            }
        }

        else if (SceneManager.GetActiveScene().name == "W8L1" ||
                SceneManager.GetActiveScene().name == "W8L2" ||
                SceneManager.GetActiveScene().name == "W8L3" ||
                SceneManager.GetActiveScene().name == "W8L4" ||
                SceneManager.GetActiveScene().name == "W8L5" ||
                SceneManager.GetActiveScene().name == "W8L6" ||
                SceneManager.GetActiveScene().name == "W8L7" ||
                SceneManager.GetActiveScene().name == "W8L8" ||
                SceneManager.GetActiveScene().name == "W8L9" ||
                SceneManager.GetActiveScene().name == "W8L10" ||
                SceneManager.GetActiveScene().name == "LP2L8")
        {
            // The W8 scenes and LP2L8 use dynamicColor8.
            if (GetComponent<SpriteRenderer>())
            {
                GetComponent<SpriteRenderer>().color = dynamicColor8;
            }
            if (GetComponent<ParticleSystem>())
            {
                GetComponent<ParticleSystem>().startColor = dynamicColor8;
            }
        }

        else if (SceneManager.GetActiveScene().name == "W9L1" ||
                SceneManager.GetActiveScene().name == "W9L2" ||
                SceneManager.GetActiveScene().name == "W9L3" ||
                SceneManager.GetActiveScene().name == "W9L4" ||
                SceneManager.GetActiveScene().name == "W9L5" ||
                SceneManager.GetActiveScene().name == "W9L6" ||
                SceneManager.GetActiveScene().name == "W9L7" ||
                SceneManager.GetActiveScene().name == "W9L8" ||
                SceneManager.GetActiveScene().name == "W9L9" ||
                SceneManager.GetActiveScene().name == "W9L10")
        {
            // Unlike the groups above, the W9 group lists only its ten level names and no LP2
            // scene.
            if (GetComponent<SpriteRenderer>())
            {
                GetComponent<SpriteRenderer>().color = dynamicColor9;
            }
            if (GetComponent<ParticleSystem>())
            {
                GetComponent<ParticleSystem>().startColor = dynamicColor9;
            }
        }

        else if (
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
            SceneManager.GetActiveScene().name == "LP1L30"
            )
        {
            // Covers all thirty names from LP1L1 through LP1L30; the same color goes to both the
            // sprite and the particle system.
            if (GetComponent<SpriteRenderer>())
            {
                GetComponent<SpriteRenderer>().color = dynamicColorLP1;
            }
            if (GetComponent<ParticleSystem>())
            {
                GetComponent<ParticleSystem>().startColor = dynamicColorLP1;
            }
        }

        else if (
            SceneManager.GetActiveScene().name == "LP2L9"
           )
        {
            // Writes one log entry per ColorChanger instance each time Start runs in this scene,
            // so a scene with many tinted objects produces many identical lines.
            Debug.Log("WÖWÖWÖWÖW");
            // LP2L9 is the only scene checked on its own, and it uses the Bleh pair of colors
            // instead of a numbered one.
            if (GetComponent<SpriteRenderer>())
            {
                // The sprite gets the 0.2 gray, while the particle system below gets the 0.2001
                // variant.
                GetComponent<SpriteRenderer>().color = dynamicColorBleh;
            }
            if (GetComponent<ParticleSystem>())
            {
                GetComponent<ParticleSystem>().startColor = dynamicColorBlehParticle;
            }
        }

        else
        {
            // Reached for any scene name not listed above, such as a menu scene or "W10L1", which
            // matches no group because comparison is exact. Nothing is assigned here, so the
            // sprite and particle system keep whatever colors they already had from the scene or
            // prefab. The error is logged once per instance.
            Debug.LogError("Colors not programmed! Using default colors.");
        }
    }

    /// <summary>
    /// Empty and virtual, so a subclass can override it.
    /// </summary>
    public virtual void Main() { }
}
