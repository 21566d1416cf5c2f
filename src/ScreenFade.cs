/*
 * Awake covers the screen with an opaque black Image. A coroutine started in Start then fades the
 * image out, waits three seconds and fades it back in. In the "Intro" scene it then loads "Main
 * Menu". fadeSpeed is static, so a change to it applies to every ScreenFade.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[System.Serializable]
public class ScreenFade : MonoBehaviour
{
	public ScreenFade ()
	{
	}
	
	// Fade speed
	[System.NonSerialized]
	public static float fadeSpeed = 0.01f;

	public void Awake ()
	{
		GetComponent<Image>().enabled = true;
		GetComponent<Image>().color = Color.black;
	}

	public void Start ()
	{
		StartCoroutine(Fade());
	}

	public IEnumerator Fade ()
	{
		// Fade in
		for (int a = 0; (a < 255); a++) {
			// Each step lowers alpha by fadeSpeed. At 0.01, going from alpha 1 takes about 100
			// steps, under the 255-step cap, and the loop breaks once alpha reaches 0.
			if (!((GetComponent<Image>().color.a <= 0))) {
				Color fadeColor = GetComponent<Image>().color;
				fadeColor.a = GetComponent<Image>().color.a - fadeSpeed;
				GetComponent<Image>().color = fadeColor;
				yield return new WaitForSeconds(0.01f);
			} else {
				break;
			}
		}

		yield return new WaitForSeconds(3);

		// Fade out
		for (int b = 0; (b < 255); b++) {
			// Stops once alpha is full again.
			if (!((GetComponent<Image>().color.a >= 1))) {
				Color fadeColor = GetComponent<Image>().color;
				// Fading back uses double the step, so alpha goes from 0 to 1 in about 50 steps
				// before the loop breaks.
				fadeColor.a = (GetComponent<Image>().color.a + (fadeSpeed * 2));
				GetComponent<Image>().color = fadeColor;
				yield return new WaitForSeconds(0.01f);
			} else {
				break;
			}
		}
		//wait for camera to fade out before loading
		if (SceneManager.GetActiveScene().name == "Intro") {
			GameObject.Find("Fade Away").GetComponent<Image>().color = Color.black;
			GameObject.Find("Text").GetComponent<Text>().enabled = true;
			SceneManager.LoadScene("Main Menu");
		}
	}
}
