/*
 * Runs the end-credits sequence. Start finds scene objects by name, sets the music volume from a
 * saved percentage, fades the subtitle in and starts the Credits coroutine. Credits relies on
 * those fields already being filled. Two flags taken from the active scene name steer its
 * branches. After 30 seconds the music fades out. Then either the "Cute" image slides and fades
 * and a one-time flag is saved, or the thank-you text fades. In the "LP2 Credits" scene, five
 * story lines then fade in and out in turn before the main menu loads.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class CreditsScript : MonoBehaviour
{
	public AudioSource music;
	public Text subTitle;

	public RectTransform thankYou;
	public Text thankYouText;

	public RectTransform cute;
	public Image cuteImage;

	public bool isMainGame = true;

	public bool resetPack;

	public virtual void Start()
	{
		music = GameObject.Find("Canvas").GetComponent<AudioSource>();
		thankYou = GameObject.Find("Thank You").GetComponent<RectTransform>();
		thankYouText = GameObject.Find("Thank You").GetComponent<Text>();

		// The saved setting is a 0 to 100 percentage that maps to the 0 to 1 AudioSource range, so
		// 75 becomes 0.75. The float cast keeps the division from truncating to 0. A missing key
		// reads as 0, which mutes the music.
		music.volume = (float)PlayerPrefs.GetInt("MainVolumeSetting") / 100;
		subTitle = GameObject.Find("Sub Title").GetComponent<Text>();
		// Alpha starts at 0 so that SubTitleColorLerp has something to raise.
		subTitle.color = new Color(subTitle.color.r, subTitle.color.g, subTitle.color.b, 0);
		StartCoroutine(SubTitleColorLerp());
		// Only the "Credits" scene looks up "Cute". Elsewhere cute stays unset, and only the
		// isMainGame branch of Credits reads it.
		if (SceneManager.GetActiveScene().name == "Credits")
		{
			isMainGame = true;
			cute = GameObject.Find("Cute").GetComponent<RectTransform>();
			cuteImage = GameObject.Find("Cute").GetComponent<Image>();
		}
		else
		{
			isMainGame = false;
		}
		// This check is separate from the one above, so "LP2 Credits" gives isMainGame false and
		// resetPack true.
		if (SceneManager.GetActiveScene().name == "LP2 Credits")
		{
			resetPack = true;
		}
		else
		{
			resetPack = false;
		}
		StartCoroutine(Credits());
	}

	public virtual IEnumerator SubTitleColorLerp()
	{
		// Alpha rises by 0.01 a step, so it takes about 100 steps to reach 1. Each wait resumes on
		// a frame, so the real time depends on frame rate.
		while (subTitle.color.a < 1)
		{
			subTitle.color = new Color(subTitle.color.r, subTitle.color.g, subTitle.color.b, subTitle.color.a + 0.01f);
			yield return new WaitForSeconds(0.01f);
		}
	}

	public virtual IEnumerator Credits()
	{
		// Time the credits stay up before anything fades.
		yield return new WaitForSeconds(30);
		// Volume drops 0.01 every 0.05 s, so from 1.0 it takes about 100 steps, roughly 5 seconds.
		// AudioSource clamps volume at 0, which lets the loop end.
		while (music.volume > 0)
		{
			GameObject.Find("Canvas").GetComponent<AudioSource>().volume = GameObject.Find("Canvas").GetComponent<AudioSource>().volume - 0.01f;
			yield return new WaitForSeconds(0.05f);
		}
		if (isMainGame)
		{
			// Each step moves y 1% of the remaining distance toward -2885. From -3000 the first
			// step gives -2998.85. The target lies above the -2885.15 threshold, so y crosses it
			// and the loop ends. The thank-you text fades out at the same time.
			while (cute.localPosition.y < -2885.15f)
			{
				thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a - 0.01f);
				cute.localPosition = new Vector3(cute.localPosition.x, Mathf.Lerp(cute.localPosition.y, -2885, 0.01f), cute.localPosition.z);
				yield return new WaitForSeconds(0.01f);
			}
			while (cuteImage.color.a > 0)
			{
				cuteImage.color = new Color(cuteImage.color.r, cuteImage.color.g, cuteImage.color.b, cuteImage.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			// The flag is written only if absent. Save stores it at once rather than waiting for a
			// normal shutdown.
			if (!PlayerPrefs.HasKey("ShowUnlockMessage"))
			{
				PlayerPrefs.SetInt("ShowUnlockMessage", 1);
				PlayerPrefs.Save();
			}
		}
		else
		{
			while (thankYouText.color.a > 0)
			{
				thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
		}
		// Scenes other than "LP2 Credits" just pause for 1 second before the menu.
		if (!(resetPack))
		{
			yield return new WaitForSeconds(1);
		}
		else
		{
			yield return new WaitForSeconds(3);
			// Each story line follows the same steps: set the text, fade it in by 0.01 a step,
			// hold, fade it out, then pause 2 s. The earlier fade-out left alpha near 0, so each
			// line starts invisible.
			thankYouText.text = "The cat had been going through these maze like rooms for what felt like forever, and they just seemed to be continuing.";
			while (thankYouText.color.a < 1)
			{
				thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a + 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(2);
			while (thankYouText.color.a > 0)
			{
				thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(2);
			thankYouText.text = "Her owner started acting weirdly,\nand locked her in here.";
			while (thankYouText.color.a < 1)
			{
				thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a + 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(2);
			while (thankYouText.color.a > 0)
			{
				thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(2);
			thankYouText.text = "She wasn’t exactly sure why he was acting like that.";
			while (thankYouText.color.a < 1)
			{
				thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a + 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(2);
			while (thankYouText.color.a > 0)
			{
				thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(2);
			thankYouText.text = "He said that the cat reminded him of someone.";
			while (thankYouText.color.a < 1)
			{
				thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a + 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(2);
			while (thankYouText.color.a > 0)
			{
				thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(2);
			thankYouText.text = "She couldn’t remember who.";
			while (thankYouText.color.a < 1)
			{
				thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a + 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			// The last line is held for 4 s instead of 2.
			yield return new WaitForSeconds(4);
			while (thankYouText.color.a > 0)
			{
				thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(2);
		}
		// The scene is loaded by name, so a scene called "Main Menu" must be in the build.
		SceneManager.LoadScene("Main Menu");
	}
}
