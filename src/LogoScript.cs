/*
 * On non-mobile platforms, raises the target frame rate to 120. EndIntro works only in the "Intro"
 * scene, where it blacks out "Fade Away", shows "Text" and loads "Main Menu".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[System.Serializable]
public class LogoScript : MonoBehaviour
{
	public LogoScript ()
	{
	}
	
	public void Start ()
	{
		if (!Application.isMobilePlatform) {
			Application.targetFrameRate = 120;
		}
	}

	public void EndIntro ()
	{
		if (SceneManager.GetActiveScene().name == "Intro") {
			GameObject.Find("Fade Away").GetComponent<Image>().color = Color.black;
			GameObject.Find("Text").GetComponent<Text>().enabled = true;
			SceneManager.LoadScene("Main Menu");
		}
	}
}
