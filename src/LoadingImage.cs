using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class LoadingImage : MonoBehaviour
{
	public bool fadeAway;						// If this is true, then start fading away
	public bool deathFade;						// If this is true, then start fading back in
	[System.NonSerialized]
	public static Color color1 = new Color(0.1019608f, 0.6470588f, 0.8666667f, 1f);
	[System.NonSerialized]
	public static Color color2 = new Color(0.102f, 0.647f, 0.867f, 1f);
	[System.NonSerialized]
	public static Color color3 = new Color(0.2412414f, 0.748f, 0.7132353f, 1f);
	public Image image;							// Reference to the image
	public float speed = 0.01f;					// How fast we start fading away

	public void Start()
	{
		fadeAway 				= false;		// Set this to false
		deathFade 				= false;		// Set this to false
		// The Inspector value is always replaced by the Image on this same object, so one is
		// required here.
		image 					= gameObject.GetComponent<Image>();		// Find the image
		Color imageColor 		= image.color;
		imageColor.a 			= 1;			// Set it's alpha to 1
		image.color 			= imageColor;
		StartCoroutine(Fade());					// And start fading away
	}

	public IEnumerator Fade()
	{
		fadeAway = true;						// Start fading away
		yield return new WaitForSeconds(2);		// Wait for two seconds
		// Scaling to zero hides the overlay while the component and its Update keep running, so
		// deathFade can still act later.
		gameObject.GetComponent<RectTransform>().localScale = Vector3.zero;	// Then get rid of the loading screen
		fadeAway = false;						// And stop fading away
	}

	public void Update()
	{
		if (fadeAway)							// If we want to fade away
		{
			Color fadeColor = image.color;
			// This keeps the fade frame-rate independent: speed 0.01 gives 0.6 alpha per second,
			// so the image is clear after about 1.7 s, before the 2 s wait ends.
			fadeColor.a 	-= speed * 60 * Time.deltaTime;					// Then fade out according to a 60 framerate
			image.color 	= fadeColor;
		}
		if (deathFade)							// If the player is dead
		{
			// Death fade wins every frame, even if the Fade coroutine has set fadeAway again.
			fadeAway 		= false;			// Stop the fade from going away
			Color deathColor = image.color;
			// Seven times the fade-out rate: 4.2 alpha per second, so it is opaque again in about
			// 0.24 s.
			deathColor.a 	+= speed * 7 * 60 * Time.deltaTime;	// And start fading back in
			image.color 	= deathColor;
		}
	}
}
