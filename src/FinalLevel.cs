/*
 * Runs the ending of the final level as a Unity component. Start hides the companion sprite and
 * disables its collider, and Update keeps the end text's x position locked to liquid0 every frame.
 * When this object's collider hits one named Door, a coroutine fades out eleven texts and shows
 * fifteen lines one after another in a shared text element. It then fades in a last line, spawns a
 * beam, changes another object's rigidbody constraints, plays a sound, turns a loading image
 * opaque black, saves progress, handles achievements and loads the Credits scene. Hitting the
 * player instead reloads the current scene, and a public flag lets the coroutine run only once
 * unless it is cleared.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[System.Serializable]
public class FinalLevel : MonoBehaviour 
{
	/// <summary>
	/// Set to true when the ending coroutine first runs and never cleared in this class, so it acts
	/// as a one-shot latch; because it is public and serialized, ticking it in the Inspector stops
	/// the sequence from ever playing.
	/// </summary>
	public bool finalLevelingStuff;
	[System.NonSerialized]
	public static float waitTime = 1.2f;
	/// <summary>
	/// Start makes the sprite fully transparent and turns the collider off; nothing in this class
	/// restores either.
	/// </summary>
	public SpriteRenderer companionSprite;
	public BoxCollider2D companionCollider;

	/// <summary>
	/// Reference point for the ending: Update copies its x position to the end text, and the beam
	/// is spawned at its position.
	/// </summary>
	public Transform liquid0;

	/// <summary>
	/// text1 to text11 are faded out together at the start of the ending, but only text1's alpha
	/// decides when that fade stops.
	/// </summary>
	public Text text1;
	public Text text2;
	public Text text3;

	public Text text4;
	public Text text5;
	public Text text6;

	public Text text7;
	public Text text8;
	public Text text9;

	public Text text10;
	public Text text11;
	/// <summary>
	/// A single text element reused for every line of the monologue; its string is swapped each
	/// time its alpha has been brought back to about zero.
	/// </summary>
	public Text textEnd;
	public RectTransform textEndTransform;
	public Text companionText;

	/// <summary>
	/// Prefab instantiated at liquid0 once the last line has faded in.
	/// </summary>
	public GameObject playerEndBeam;
	
	public virtual void Start () 
	{
		// Color is a struct, so the getter returns a copy and the alpha change only takes effect
		// once the copy is assigned back. With alpha 0 the sprite is invisible, and with the
		// collider disabled it also stops taking part in collisions.
		Color companionColor = companionSprite.color;
		companionColor.a = 0;
		companionSprite.color = companionColor;
		companionCollider.enabled = false;
	}

	public virtual void Update () 
	{
		// Only x is copied; the end text keeps its own y and z, so it follows liquid0 horizontally
		// every frame, also while the ending plays.
		float liquidLevel = liquid0.position.x;
		Vector3 textEndTransformPos = textEndTransform.position;
		textEndTransformPos.x = liquidLevel;
		textEndTransform.position = textEndTransformPos;
	}

	public virtual void OnCollisionEnter2D (Collision2D c) 
	{
		// The name match is exact and tested before the tag, so an object named Door is treated as
		// the door even if it is tagged Player. Touching the player reloads the active scene by
		// name, restarting the level from scratch.
		if (c.gameObject.name == "Door")
			StartCoroutine(FinalLevelShit());
		else if(c.gameObject.tag == "Player")
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	public virtual IEnumerator FinalLevelShit()
	{
		// The latch is set before the first yield, so a second Door collision while the sequence
		// is running starts a coroutine that returns here at once.
		if(finalLevelingStuff)
			yield break;

		finalLevelingStuff = true;

		// Each pass lowers all eleven alphas by 0.01 and waits; from 1, text1 reaches zero after
		// about 100 passes, and since each wait lasts at least one frame that is roughly 1.7
		// seconds at 60 frames per second. A text that started at 0.5 would end near -0.5, and one
		// that started above text1 stays partly visible.
		while (text1.color.a > 0)
		{
			Color text1Opacity = text1.color;
			// The compound assignment changes the local copy and yields the new alpha, which is
			// written into a fresh copy of the color and assigned back, so red, green and blue are
			// kept.
			float text1Alpha = text1Opacity.a -= .01f;
			Color text1Visibility = text1.color;
			text1Visibility.a = text1Alpha;
			text1.color = text1Visibility;

			Color text2Opacity = text2.color;
			float text2Alpha = text2Opacity.a -= .01f;
			Color text2Visibility = text2.color;
			text2Visibility.a = text2Alpha;
			text2.color = text2Visibility;

			Color text3Opacity = text3.color;
			float text3Alpha = text3Opacity.a -= .01f;
			Color text3Visibility = text3.color;
			text3Visibility.a = text3Alpha;
			text3.color = text3Visibility;

			Color text4Opacity = text4.color;
			float text4Alpha = text4Opacity.a -= .01f;
			Color text4Visibility = text4.color;
			text4Visibility.a = text4Alpha;
			text4.color = text4Visibility;

			Color text5Opacity = text5.color;
			float text5Alpha = text5Opacity.a -= .01f;
			Color text5Visibility = text5.color;
			text5Visibility.a = text5Alpha;
			text5.color = text5Visibility;

			Color text6Opacity = text6.color;
			float text6Alpha = text6Opacity.a -= .01f;
			Color text6Visibility = text6.color;
			text6Visibility.a = text6Alpha;
			text6.color = text6Visibility;

			Color text7Opacity = text7.color;
			float text7Alpha = text7Opacity.a -= .01f;
			Color text7Visibility = text7.color;
			text7Visibility.a = text7Alpha;
			text7.color = text7Visibility;

			Color text8Opacity = text8.color;
			float text8Alpha = text8Opacity.a -= .01f;
			Color text8Visibility = text8.color;
			text8Visibility.a = text8Alpha;
			text8.color = text8Visibility;

			Color text9Opacity = text9.color;
			float text9Alpha = text9Opacity.a -= .01f;
			Color text9Visibility = text9.color;
			text9Visibility.a = text9Alpha;
			text9.color = text9Visibility;

			Color text10Opacity = text10.color;
			float text10Alpha = text10Opacity.a -= .01f;
			Color text10Visibility = text10.color;
			text10Visibility.a = text10Alpha;
			text10.color = text10Visibility;

			Color text11Opacity = text11.color;
			float text11Alpha = text11Opacity.a -= .01f;
			Color text11Visibility = text11.color;
			text11Visibility.a = text11Alpha;
			text11.color = text11Visibility;
			yield return new WaitForSeconds(.01f);
		}

		// A two-second pause separates the group fade from the monologue.
		yield return new WaitForSeconds(2);
		
		// Each line follows the same pattern: set the string, fade in by 0.02 per pass (about 50
		// passes from 0 to 1), hold for waitTime, fade out by 0.01 per pass (about 100 passes),
		// then hold again. If textEnd's alpha is already 1 or more when the string is set, the
		// fade-in is skipped and the line appears at once.
		textEnd.text = "Why did I push it away...";
		// Float steps can stop slightly above 1 or below 0; the loops only compare against those
		// bounds, and the next fade starts from whatever value was left.
		while (textEnd.color.a < 1)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a += .02f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		while (textEnd.color.a > 0)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a -= .01f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}

		yield return new WaitForSeconds(waitTime);
		
		textEnd.text = "Do I want to stay in here..?";
		while (textEnd.color.a < 1)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a += .02f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		while (textEnd.color.a > 0)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a -= .01f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}

		yield return new WaitForSeconds(waitTime);
		
		textEnd.text = "...";
		while (textEnd.color.a < 1)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a += .02f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		while (textEnd.color.a > 0)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a -= .01f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}

		yield return new WaitForSeconds(waitTime);
		
		textEnd.text = "Actually...";
		while (textEnd.color.a < 1)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a += .02f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		while (textEnd.color.a > 0)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a -= .01f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}

		yield return new WaitForSeconds(waitTime);
		
		textEnd.text = "When you think about it...";
		while (textEnd.color.a < 1)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a += .02f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		while (textEnd.color.a > 0)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a -= .01f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		textEnd.text = "Everything is so much better in here.";
		while (textEnd.color.a < 1)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a += .02f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		while (textEnd.color.a > 0)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a -= .01f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		textEnd.text = "Everything can be fixed.";
		while (textEnd.color.a < 1)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a += .02f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		while (textEnd.color.a > 0)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a -= .01f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		textEnd.text = "Nobody will really die.";
		while (textEnd.color.a < 1)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a += .02f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		while (textEnd.color.a > 0)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a -= .01f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		textEnd.text = "All that happens is that the room will be reset.";
		while (textEnd.color.a < 1)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a += .02f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		while (textEnd.color.a > 0)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a -= .01f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		textEnd.text = "Everything can always be fixed.";
		while (textEnd.color.a < 1)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a += .02f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		while (textEnd.color.a > 0)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a -= .01f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		// This block repeats the third line's text; inserting or removing a line means copying or
		// deleting a whole fade-in, hold, fade-out, hold block so the timing stays the same.
		textEnd.text = "...";
		while (textEnd.color.a < 1)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a += .02f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		while (textEnd.color.a > 0)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a -= .01f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		textEnd.text = "I want to start over.";
		while (textEnd.color.a < 1)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a += .02f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		while (textEnd.color.a > 0)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a -= .01f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		textEnd.text = "Do this all again.";
		while (textEnd.color.a < 1)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a += .02f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		while (textEnd.color.a > 0)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a -= .01f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		textEnd.text = "Over and over again.";
		while (textEnd.color.a < 1)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a += .02f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		while (textEnd.color.a > 0)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a -= .01f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		// The last of the fifteen lines that go through the full fade-in and fade-out cycle.
		textEnd.text = "So that I never have to leave.";
		while (textEnd.color.a < 1)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a += .02f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);

		while (textEnd.color.a > 0)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a -= .01f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(waitTime);
		
		// The final line fades in ten times slower, 0.002 per pass, so about 500 passes or around
		// 8 seconds at 60 frames per second, and it is never faded out, so it stays visible for
		// the rest of the sequence.
		textEnd.text = "Everything is so much better in here...";
		while (textEnd.color.a < 1)
		{
			Color textEndOpacity = textEnd.color;
			float textEndAlpha = textEndOpacity.a += .002f;
			Color textEndVisibility = textEnd.color;
			textEndVisibility.a = textEndAlpha;
			textEnd.color = textEndVisibility;
			yield return new WaitForSeconds(.01f);
		}
		
		yield return new WaitForSeconds(1);

		// Quaternion.identity spawns the beam unrotated at liquid0's current position; the
		// coroutine keeps no reference to the new object.
		Instantiate(playerEndBeam, liquid0.position, Quaternion.identity);
		
		yield return new WaitForSeconds(1);
		
		// Looks up a scene object by its exact name; if it is missing, Find returns null and the
		// chained call throws, which ends the coroutine before the save and the scene load.
		// Assigning FreezeRotation replaces all earlier constraint flags, so any frozen position
		// axes are released while rotation stays locked.
		GameObject.Find("lol youre ded").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
		
		yield return new WaitForSeconds(1.03f);
		
		// The AudioSource on this object plays for about 1.03 seconds before it is stopped;
		// GetComponent is looked up on each call and must find one, or the call throws.
		gameObject.GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds(1.03f);
		
		gameObject.GetComponent<AudioSource>().Stop();
		// The loading image is brought to full scale and set to opaque black before progress is
		// saved.
		GameObject.Find("Loading Image").GetComponent<RectTransform>().localScale = Vector3.one;
		GameObject.Find("Loading Image").GetComponent<Image>().color = Color.black;

		// The int 1 is converted to a float alpha of 1, fully opaque.
		int fadeIn = 1;
		
		Color image = GameObject.Find("Loading Image").GetComponent<Image>().color;
		image.a = fadeIn;
		GameObject.Find("Loading Image").GetComponent<Image>().color = image;
		
		// levelUnlock is written on the Save Progress object before SaveDataWriter.SaveProgress is
		// called, so the save runs after the new value is in place.
		GameObject.Find("Save Progress").GetComponent<SaveProgress>().levelUnlock = 90;
		SaveDataWriter.SaveProgress();
		
		// Three seconds on the black image before achievements and the scene change.
		yield return new WaitForSeconds(3);

		// Achievement handling is skipped when no TrophieManager object exists, so the credits
		// still load; each Find repeats the scene search by name.
		if(GameObject.Find("TrophieManager"))
		{
			GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57299, "ACHIEVEMENT_ID_PLACEHOLDER", "COMPLETE_WORLD_9");
			GameObject.Find("TrophieManager").GetComponent<TrophieManager>().CheckAdvancedTrophies();
		}
		
		// Credits is loaded regardless of the achievement branch, as the final step of the
		// sequence.
		SceneManager.LoadScene("Credits");
	}
}
