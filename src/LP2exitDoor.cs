/*
 * Acts as the exit of a level pack played in reverse. When an object named "Liquid 0" enters the
 * trigger, the door loads the previous level and raises the saved progress counter, then writes
 * the save. Finishing LP2L10 records 1, LP2L9 records 2, and so on up to 10. From LP2L1 it instead
 * runs a timed ending: a fade to black, a goodbye text, a music fade-out and then the credits
 * scene. saveProgress must be found in Start before any trigger arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class LP2exitDoor : MonoBehaviour
{
    /// <summary>
    /// Throws if no object named "Save Progress" exists, since GetComponent is then called on null.
    /// </summary>
    void Start()
    {
        // Find save progress
        saveProgress = GameObject.Find("Save Progress").GetComponent<SaveProgress>();
    }

    public SaveProgress saveProgress;

    /// <summary>
    /// Only an object named "Liquid 0" sets off the exit; all other entries are ignored.
    /// </summary>
    void OnTriggerEnter2D(Collider2D t)
    {
        if (t.gameObject.name == "Liquid 0")
        {
            GameObject.Find("Loading Image").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

            //Image
            Image image = GameObject.Find("Loading Image").GetComponent<Image>();

            if (SceneManager.GetActiveScene().name == "LP2L1")
            {
            }
            else image.gameObject.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

            // Teleports to the level before it
            if (SceneManager.GetActiveScene().name == "LP2L10")
            {
                // LoadScene takes effect on a later frame, so the progress update and save below
                // still run in this call.
                SceneManager.LoadScene("LP2L9");

                // Update last level saved
                if (saveProgress.levelUnlockReset < 1) saveProgress.levelUnlockReset = 1;
            }
            else if (SceneManager.GetActiveScene().name == "LP2L9")
            {
                // Each earlier level records one more than the level after it: LP2L9 records 2,
                // and LP2L2 records 9.
                SceneManager.LoadScene("LP2L8");

                // Update last level saved
                if (saveProgress.levelUnlockReset < 2) saveProgress.levelUnlockReset = 2;
            }
            else if (SceneManager.GetActiveScene().name == "LP2L8")
            {
                // The "less than" check only ever raises the stored value, so replaying a later
                // level never lowers progress.
                SceneManager.LoadScene("LP2L7");

                // Update last level saved
                if (saveProgress.levelUnlockReset < 3) saveProgress.levelUnlockReset = 3;
            }
            else if (SceneManager.GetActiveScene().name == "LP2L7")
            {
                SceneManager.LoadScene("LP2L6");

                // Update last level saved
                if (saveProgress.levelUnlockReset < 4) saveProgress.levelUnlockReset = 4;
            }
            else if (SceneManager.GetActiveScene().name == "LP2L6")
            {
                SceneManager.LoadScene("LP2L5");

                // Update last level saved
                if (saveProgress.levelUnlockReset < 5) saveProgress.levelUnlockReset = 5;
            }
            else if (SceneManager.GetActiveScene().name == "LP2L5")
            {
                SceneManager.LoadScene("LP2L4");

                // Update last level saved
                if (saveProgress.levelUnlockReset < 6) saveProgress.levelUnlockReset = 6;
            }
            else if (SceneManager.GetActiveScene().name == "LP2L4")
            {
                SceneManager.LoadScene("LP2L3");

                // Update last level saved
                if (saveProgress.levelUnlockReset < 7) saveProgress.levelUnlockReset = 7;
            }
            else if (SceneManager.GetActiveScene().name == "LP2L3")
            {
                SceneManager.LoadScene("LP2L2");

                // Update last level saved
                if (saveProgress.levelUnlockReset < 8) saveProgress.levelUnlockReset = 8;
            }
            else if (SceneManager.GetActiveScene().name == "LP2L2")
            {
                SceneManager.LoadScene("LP2L1");

                // Update last level saved
                if (saveProgress.levelUnlockReset < 9) saveProgress.levelUnlockReset = 9;
            }
            else if (SceneManager.GetActiveScene().name == "LP2L1")
            {
                // LP2L1 loads no level here; SlowFade ends on the credits scene after its fades.
                StartCoroutine("SlowFade");

                // Update last level saved
                if (saveProgress.levelUnlockReset < 10)
                {
                    saveProgress.levelUnlockReset = 10;
                    // Only runs the first time progress reaches 10, because the enclosing check
                    // fails once it is already 10.
                    if (GameObject.Find("TrophieManager"))
                        GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(0, "YOUR_ACHIEVEMENT_ID", "COMPLETE_LP2"); // Complete LP2
                }
            }

            // Update save
            SaveDataWriter saveDataWriter = GameObject.Find("Save Data Writer").GetComponent<SaveDataWriter>();
            // Runs after progress is updated in every branch, including LP2L1, where SlowFade has
            // only reached its first wait.
            SaveDataWriter.SaveProgress();
        }
    }
    /// <summary>
    /// Turning off the collider first stops another entry from restarting the ending while it
    /// plays.
    /// </summary>
    IEnumerator SlowFade()
    {
        // Find components
        GetComponent<BoxCollider2D>().enabled = false;

        Image fade = GameObject.Find("Loading Image").GetComponent<Image>();
        fade.color = Color.black;

        // The fade starts fully transparent, and only alpha rises below, so the screen darkens to
        // pure black.
        fade.color = new Color(0, 0, 0, 0);

        // Fade to black
        while (fade.color.a < 1)
        {
            // At 0.003 per step, alpha needs 334 steps to reach 1. With a wait of at least 0.01 s
            // per step, that is at least about 3.3 s, and longer at low frame rates.
            fade.color = new Color(0, 0, 0, fade.color.a + 0.003f);
            yield return new WaitForSeconds(0.01f);
        }

        yield return new WaitForSeconds(2);

        // Throws if no "Goodbye Text" object exists; the text's current alpha is the starting
        // point.
        Text text = GameObject.Find("Goodbye Text").GetComponent<Text>();

        // Fade in text
        while (text.color.a < 1)
        {
            // At 0.01 per step, the text goes from 0 to fully opaque in 100 steps.
            text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a + 0.01f);
            yield return new WaitForSeconds(0.01f);
        }

        yield return new WaitForSeconds(2);

        // Fade out music
        AudioSource music = GameObject.Find("Level Pack 2 Audio").GetComponent<AudioSource>();

        // Starting from full volume, 0.002 per step takes 500 steps, about 5 s or more.
        while (music.volume > 0)
        {
            music.volume -= 0.002f;
            yield return new WaitForSeconds(0.01f);
        }

        // Fade out text
        while (text.color.a > 0)
        {
            // The text fades out more slowly than it faded in, taking 334 steps at 0.003.
            text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a - 0.003f);
            yield return new WaitForSeconds(0.01f);
        }

        // The screen stays black with no text or music for 2 s before the credits load.
        yield return new WaitForSeconds(2);

        // Unload level
        SceneManager.LoadScene("LP2 Credits");
    }
}
