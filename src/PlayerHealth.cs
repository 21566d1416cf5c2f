/*
 * Tracks the player's health and drives the effects of losing it: health icons on the UI, the red
 * flash on hit, hit sounds, and respawn or level reset on death. Start finds every scene object
 * the component needs by name, so it must run before FixedUpdate, GetHit or either coroutine
 * touches those references. FixedUpdate eases the three health icons toward their full or faded
 * colors each physics step according to the current health. GetHit is the entry point for damage:
 * it subtracts the damage, then either plays a meow and runs HitEffect or runs DeathHitEffect
 * followed by the Death coroutine. The static PlayerLiquidControl.damageAnimationPlaying flag is
 * raised while a red effect is on screen and lowered when it ends, and vulnerable is cleared and
 * later restored by the same paths.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable] public class PlayerHealth : MonoBehaviour {
    /// <summary>
    /// Compared with exact values 3, 2, 1 and 0 in FixedUpdate, and lowered by GetHit.
    /// </summary>
    public float					health = 3;
		
		/// <summary>
		/// Cleared by GetHit on a surviving hit and by the checkpoint respawn, and set back to true
		/// when HitEffect or that respawn finishes.
		/// </summary>
		public bool						vulnerable = true;
		/// <summary>
		/// Guards the level-reset branch of Death so it runs at most once for this instance; the
		/// scene reload then replaces the object.
		/// </summary>
		public bool						dying;

		/// <summary>
		/// Target color for lost health backgrounds in FixedUpdate; it holds whatever value it has,
		/// since Start does not assign it.
		/// </summary>
		[System.NonSerialized]
    public static Color				transparentColor;

		public GameObject 				redLight;

		[System.NonSerialized]
		public static float				fadeSpeed = 0.1f;

		[System.NonSerialized]
		public static Color 			healthBackgroundColor;
		
		[System.NonSerialized]
		public static Color 			healthFaceColor;
		
		[System.NonSerialized]
    public static Image				health1Image;
		
		[System.NonSerialized]
    public static Image				health1ImageFace;
		
		[System.NonSerialized]
    public static Image				health2Image;
		
		[System.NonSerialized]
    public static Image				health2ImageFace;
		
		[System.NonSerialized]
    public static Image				health3Image;
		
		[System.NonSerialized]
    public static Image				health3ImageFace;

		[System.NonSerialized]
		public static string 			hitColorAnimationMes 		= "Running hit color animtion!";
		
		/// <summary>
		/// Each liquidNS is the SpriteRenderer on the object stored in lN, since Start looks both
		/// up by the same name.
		/// </summary>
		public SpriteRenderer 			liquid0S;
		public SpriteRenderer 			liquid1S;
		public SpriteRenderer 			liquid2S;
		public SpriteRenderer 			liquid3S;
		public SpriteRenderer 			liquid4S;
		public SpriteRenderer 			liquid5S;
		public SpriteRenderer 			liquid6S;
		public SpriteRenderer 			liquid7S;
		public SpriteRenderer 			liquid8S;
		public GameObject				colorLerper;
		public SpriteRenderer 			tailS;
		public SpriteRenderer 			leftEarS;
		public SpriteRenderer 			rightEarS;
		
		public AudioClip				meow1;
		public AudioClip				meow2;
		public AudioClip				meow3;
		public AudioClip				meow4;
		public AudioClip				meow5;
		public AudioClip				meow6;

		public GameObject 				deathAnalytics;
		public UniversalControls		universalControls;
		public GameObject 				loadingImage;
		public Transform				checkpoint;

		public GameObject 				l0;
		public GameObject 				l1;
		public GameObject 				l2;
		public GameObject 				l3;
		public GameObject 				l4;
		public GameObject 				l5;
		public GameObject 				l6;
		public GameObject 				l7;
		public GameObject 				l8;
		
		public  virtual void Start () {

		// Every lookup here is by exact object name, so renaming any of these scene objects breaks
		// this component when the lookup or a later use returns nothing.
		universalControls 		= GameObject.Find("Canvas").GetComponent<UniversalControls>();
		loadingImage 			= GameObject.Find("Loading Image");
		
		// The checkpoint reference is only filled when such an object exists; Death checks for it
		// again before using it.
		if (GameObject.Find("Checkpoint")) {
			
			checkpoint		=	GameObject.Find("Checkpoint").transform;
		}	
        health1Image 			= GameObject.Find("Health 1").GetComponent<Image>();
        health1ImageFace 		= GameObject.Find("Health 1 Face").GetComponent<Image>();
        health2Image 			= GameObject.Find("Health 2").GetComponent<Image>();
        health2ImageFace 		= GameObject.Find("Health 2 Face").GetComponent<Image>();
        health3Image 			= GameObject.Find("Health 3").GetComponent<Image>();
        health3ImageFace 		= GameObject.Find("Health 3 Face").GetComponent<Image>();
				// Read after the icon lookups so these colors come from the scene's own icons.
				healthBackgroundColor   	= health1Image.color;
				healthFaceColor         	= health1ImageFace.color;
		
		l0				=	GameObject.Find("Liquid 0");
		l1				=	GameObject.Find("Liquid 1");
		l2				=	GameObject.Find("Liquid 2");
		l3				=	GameObject.Find("Liquid 3");
		l4				=	GameObject.Find("Liquid 4");
		l5				=	GameObject.Find("Liquid 5");
		l6				=	GameObject.Find("Liquid 6");
		l7				=	GameObject.Find("Liquid 7");
		l8				=	GameObject.Find("Liquid 8");

		liquid0S        		= GameObject.Find("Liquid 0").GetComponent<SpriteRenderer>();
		liquid1S        		= GameObject.Find("Liquid 1").GetComponent<SpriteRenderer>();
		liquid2S        		= GameObject.Find("Liquid 2").GetComponent<SpriteRenderer>();
		liquid3S        		= GameObject.Find("Liquid 3").GetComponent<SpriteRenderer>();
		liquid4S        		= GameObject.Find("Liquid 4").GetComponent<SpriteRenderer>();
		liquid5S        		= GameObject.Find("Liquid 5").GetComponent<SpriteRenderer>();
		liquid6S        		= GameObject.Find("Liquid 6").GetComponent<SpriteRenderer>();
		liquid7S        		= GameObject.Find("Liquid 7").GetComponent<SpriteRenderer>();
		liquid8S        		= GameObject.Find("Liquid 8").GetComponent<SpriteRenderer>();
		colorLerper				= GameObject.Find("Color Lerper");
		tailS   				= GameObject.Find("Tail").GetComponent<SpriteRenderer>();
		leftEarS        		= GameObject.Find("Ear Left").GetComponent<SpriteRenderer>();
		rightEarS        		= GameObject.Find("Ear Right").GetComponent<SpriteRenderer>();

		// The red light is placed at its parent's origin and hidden until a hit or death shows it.
		redLight 				= GameObject.Find("2D-Radial Red");
		redLight.transform.localPosition 		= new Vector3(1000, 1000, -1000);
		redLight.transform.localPosition 		= Vector3.zero; 
		redLight.SetActive(false);
	}

		/// <summary>
		/// Waits until the end of the current frame once and then finishes without changing any
		/// state.
		/// </summary>
		public  virtual IEnumerator RetriveLight () {
			yield return new WaitForEndOfFrame();
		}
        
    public  virtual void FixedUpdate() {

		// This changes the color of the health UI.
		if (health == 3) {
            health3Image.color = Color.Lerp(health3Image.color, healthBackgroundColor, fadeSpeed);
            health3ImageFace.color = Color.Lerp(health3ImageFace.color, healthFaceColor, fadeSpeed);
            health2Image.color = Color.Lerp(health2Image.color, healthBackgroundColor, fadeSpeed);
            health2ImageFace.color = Color.Lerp(health2ImageFace.color, healthFaceColor, fadeSpeed);
            health1Image.color = Color.Lerp(health1Image.color, healthBackgroundColor, fadeSpeed);
            health1ImageFace.color = Color.Lerp(health1ImageFace.color, healthFaceColor, fadeSpeed);
        } else if (health == 2) {
            // Icons above the current health fade toward transparentColor with a gray face, while
            // the rest ease back to their captured full colors.
            health3Image.color = Color.Lerp(health3Image.color, transparentColor, fadeSpeed);
            health3ImageFace.color = Color.Lerp(health3ImageFace.color, Color.gray, fadeSpeed);
            health2Image.color = Color.Lerp(health2Image.color, healthBackgroundColor, fadeSpeed);
            health2ImageFace.color = Color.Lerp(health2ImageFace.color, healthFaceColor, fadeSpeed);
            health1Image.color = Color.Lerp(health1Image.color, healthBackgroundColor, fadeSpeed);
            health1ImageFace.color = Color.Lerp(health1ImageFace.color, healthFaceColor, fadeSpeed);
        } else if (health == 1) {
            health3Image.color = Color.Lerp(health3Image.color, transparentColor, fadeSpeed);
            health3ImageFace.color = Color.Lerp(health3ImageFace.color, Color.gray, fadeSpeed);
            health2Image.color = Color.Lerp(health2Image.color, transparentColor, fadeSpeed);
            health2ImageFace.color = Color.Lerp(health2ImageFace.color, Color.gray, fadeSpeed);
            health1Image.color = Color.Lerp(health1Image.color, healthBackgroundColor, fadeSpeed);
            health1ImageFace.color = Color.Lerp(health1ImageFace.color, healthFaceColor, fadeSpeed);
        } else if (health == 0) {
            health3Image.color = Color.Lerp(health3Image.color, transparentColor, fadeSpeed);
            health3ImageFace.color = Color.Lerp(health3ImageFace.color, Color.gray, fadeSpeed);
            health2Image.color = Color.Lerp(health2Image.color, transparentColor, fadeSpeed);
            health2ImageFace.color = Color.Lerp(health2ImageFace.color, Color.gray, fadeSpeed);
            health1Image.color = Color.Lerp(health1Image.color, transparentColor, fadeSpeed);
            health1ImageFace.color = Color.Lerp(health1ImageFace.color, Color.gray, fadeSpeed);
        }
    }

        
    public  virtual void GetHit (float damage) {

        
			// Declared as float but only ever given the whole numbers returned by the integer
			// Random.Range overload.
			float meowSelect 	= 0;
		// The death test uses the value after subtracting, so damage of 3 from full health goes
		// straight to the death path.
		health 					-= damage;
		// If the player is still alive after taking the damage, show the hit effect.
		if (health > 0) {
			
			// These statements select a meow sound effect to play on hit.
				meowSelect 	= Random.Range(1, 6);
				if (meowSelect == 1) {
					
					GetComponent<AudioSource>().clip = meow1;
					GetComponent<AudioSource>().Play();
					
				} else if (meowSelect == 2) {
					
					GetComponent<AudioSource>().clip = meow2;
					GetComponent<AudioSource>().Play();
				} else if (meowSelect == 3) {
					
					GetComponent<AudioSource>().clip = meow3;
					GetComponent<AudioSource>().Play();
				} else if (meowSelect == 4) {
					
					GetComponent<AudioSource>().clip = meow4;
					GetComponent<AudioSource>().Play();
				} else if (meowSelect == 5) {
					
					GetComponent<AudioSource>().clip = meow5;
					GetComponent<AudioSource>().Play();
				}

			// Vulnerability is turned off before HitEffect starts, and HitEffect turns it back on
			// after its last flash.
			vulnerable			=	false;
			
			StartCoroutine(HitEffect());
		} else {
			
			// DeathHitEffect runs synchronously first so the red state is shown in the same frame,
			// and Death then decides between respawn and level reset.
			DeathHitEffect();
			StartCoroutine(Death());
		}
	}
	
	/// <summary>
	/// Turns the whole body red and swaps the normal light for the red one, with no restore step of
	/// its own; the checkpoint respawn in Death sets the body white again, and the level reset
	/// replaces everything.
	/// </summary>
	public  virtual void DeathHitEffect () {
		
		PlayerLiquidControl.damageAnimationPlaying = true;
		
		liquid0S.color		=	Color.red;
		
		liquid1S.color		=	Color.red;
		
		liquid2S.color		=	Color.red;
		
		liquid3S.color		=	Color.red;
		
		liquid4S.color		=	Color.red;
		
		liquid5S.color		=	Color.red;
		
		liquid6S.color		=	Color.red;
		
		liquid7S.color		=	Color.red;
		
		liquid8S.color		=	Color.red;
		
		tailS.color			=	Color.red;
		
		leftEarS.color		=	Color.red;
		
		rightEarS.color		=	Color.red;
		
		colorLerper.GetComponent<SpriteRenderer>().material.color		=	Color.red;


		// Move the normal light away and show the red light: 
		GameObject.Find("2D-Radial Normal").transform.localPosition = new Vector3(1000, 1000, -1000); 
		redLight.SetActive(true);
	}
	
	/// <summary>
	/// Flashes the body red three times, with 0.18 seconds red then 0.18 seconds normal each time,
	/// so the effect and the loss of vulnerability last about 1.08 seconds.
	/// </summary>
	public  virtual IEnumerator HitEffect () {
		
		
			// Only the first liquid sprite's color is sampled, and that one color is later put
			// back on every part, including the tail, ears and color lerper.
			Color 			startingColor						= liquid0S.color;
		
			PlayerLiquidControl.damageAnimationPlaying			= true; // This informs other classes that the hit animation is running.
		
			for (int i = 0; i < 3; i++) { // This makes the player flash three times if they are hit.
			
				liquid0S.color		=	Color.red; // These set the liquid to red.
			
				liquid1S.color		=	Color.red;
			
				liquid2S.color		=	Color.red;
			
				liquid3S.color		=	Color.red;
			
				liquid4S.color		=	Color.red;
			
				liquid5S.color		=	Color.red;
			
				liquid6S.color		=	Color.red;
			
				liquid7S.color		=	Color.red;
			
				liquid8S.color		=	Color.red;
			
				tailS.color			=	Color.red;
			
				leftEarS.color		=	Color.red;
			
				rightEarS.color		=	Color.red;
				
				colorLerper.GetComponent<SpriteRenderer>().material.color		=	Color.red;

				// Move the normal light away and show the red light: 
				GameObject.Find("2D-Radial Normal").transform.localPosition = new Vector3(1000, 1000, -1000); 
				redLight.SetActive(true);

				yield return new WaitForSeconds(0.18f);
				
				liquid0S.color		=	startingColor; // These set the liquid to its original color.
			
				liquid1S.color		=	startingColor;
			
				liquid2S.color		=	startingColor;
			
				liquid3S.color		=	startingColor;
			
				liquid4S.color		=	startingColor;
			
				liquid5S.color		=	startingColor;
			
				liquid6S.color		=	startingColor;
			
				liquid7S.color		=	startingColor;
			
				liquid8S.color		=	startingColor;
			
				tailS.color			=	startingColor;
			
				leftEarS.color		=	startingColor;
			
				rightEarS.color		=	startingColor;
				
				colorLerper.GetComponent<SpriteRenderer>().material.color		=	startingColor;

				// Restore the normal light and hide the red light:
				GameObject.Find("2D-Radial Normal").transform.localPosition = Vector3.zero;
				redLight.SetActive(false);

				yield return new WaitForSeconds(0.18f);
			}
		
			// The shared flag is cleared only after all three flashes, so other code sees the hit
			// animation for its full length.
			PlayerLiquidControl.damageAnimationPlaying	= false;
			vulnerable						=	true;
			}

		
		/// <summary>
		/// Always clears the trophy no-deaths flag when a TrophieManager object exists, then either
		/// respawns the player at a reached checkpoint or fades out and reloads the scene.
		/// </summary>
		public  virtual IEnumerator Death () {

			// Mark that the player has died for trophy tracking:
			if	(GameObject.Find("TrophieManager")) {		
					GameObject.Find("TrophieManager").GetComponent<TrophieManager>().noDeaths = false;
			}

			// There need to be two different blocks of code here: one for when the player should return to the checkpoint
			// after dying, and one for when they should reset the level.
			
			// If we want to return to the last checkpoint and we actually have a checkpoint...
			if (CheckPoint.checkpointGet && GameObject.Find("Checkpoint")) {
					
					// Preemptively make the loading image opaque:
					loadingImage.GetComponent<RectTransform>().localScale	= Vector3.one;
					// The loading image is brought to full scale and fully opaque white to hide
					// the teleport, and fadeAway is set true with deathFade false.
					loadingImage.GetComponent<Image>().color				= new Color( 1, 1, 1, 1 );
					
					loadingImage.GetComponent<Image>().color				= new Color( 1, 1, 1, 1 );
					
					loadingImage.GetComponent<LoadingImage>().fadeAway		= true;
					loadingImage.GetComponent<LoadingImage>().deathFade 	= false;
					
					// Then, move the player to the checkpoint:
					l0.transform.position	=	checkpoint.position;
					l1.transform.position	=	checkpoint.position;
					l2.transform.position	=	checkpoint.position;
					l3.transform.position	=	checkpoint.position;
					l4.transform.position	=	checkpoint.position;
					l5.transform.position	=	checkpoint.position;
					l6.transform.position	=	checkpoint.position;
					l7.transform.position	=	checkpoint.position;
					l8.transform.position	=	checkpoint.position;
					
					// These next few lines move the liquid droplets upwards and outwards after the player returns to the
					// checkpoint. This creates the effect of the liquid bursting forward out of nowhere.
					l0.transform.position	=		new Vector3
													(
														l0.transform.position.x, 
														l0.transform.position.y	+	0.1f, 
														l0.transform.position.z
													);
					
					l8.transform.position	=		new Vector3
													(
														l8.transform.position.x	+	0.1f, 
														l8.transform.position.y, 
														l8.transform.position.z
													);
					
					// Velocities are cleared before the upward push, so l0 ends up with a velocity
					// of exactly (0, 1) rather than adding to its old motion.
					l0.GetComponent<Rigidbody2D>().velocity		=	Vector3.zero;
					
					l1.GetComponent<Rigidbody2D>().velocity		=	Vector3.zero;
					
					l2.GetComponent<Rigidbody2D>().velocity		=	Vector3.zero;
					
					l3.GetComponent<Rigidbody2D>().velocity		=	Vector3.zero;
					
					l4.GetComponent<Rigidbody2D>().velocity		=	Vector3.zero;
					
					l5.GetComponent<Rigidbody2D>().velocity		=	Vector3.zero;
					
					l6.GetComponent<Rigidbody2D>().velocity		=	Vector3.zero;
					
					l7.GetComponent<Rigidbody2D>().velocity		=	Vector3.zero;
					
					l8.GetComponent<Rigidbody2D>().velocity		=	Vector3.zero;
					
					l0.GetComponent<Rigidbody2D>().velocity		=	new Vector2
																	(
																		l0.GetComponent<Rigidbody2D>().velocity.x, 
																		l0.GetComponent<Rigidbody2D>().velocity.y	+	 1
																	);
					
					// ResetSpeed is called on all nine droplets in both death branches.
					l0.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l1.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l2.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l3.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l4.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l5.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l6.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l7.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l8.GetComponent<PlayerLiquidControl>().ResetSpeed();
					
					vulnerable 						=	false;
					// Health is restored to full here, so FixedUpdate will ease all three icons
					// back to their full colors over the following steps.
					health							=	3;


					
					// This makes certain that hit flash animations are cancelled:
					liquid0S.color		=	Color.white;
					
					liquid1S.color		=	Color.white;
					
					liquid2S.color		=	Color.white;
					
					liquid3S.color		=	Color.white;
					
					liquid4S.color		=	Color.white;
					
					liquid5S.color		=	Color.white;
					
					liquid6S.color		=	Color.white;
					
					liquid7S.color		=	Color.white;
					
					liquid8S.color		=	Color.white;
					
					tailS.color			=	Color.white;
					
					leftEarS.color		=	Color.white;	
					
					rightEarS.color		=	Color.white;
					
					colorLerper.GetComponent<SpriteRenderer>().material.color		=	Color.white;


					// This resets the damage animation:
					GameObject.Find("2D-Radial Normal").transform.localPosition = Vector3.zero;
					redLight.SetActive(false);

					PlayerLiquidControl.damageAnimationPlaying = false;

					// The player stays invulnerable behind the loading image for these two seconds
					// before the image is shrunk away.
					yield return new WaitForSeconds(2.0f);
						
					// Un-expand the loading image so the player can control:
					loadingImage.GetComponent<RectTransform>().localScale	= Vector3.zero;
					
					vulnerable 						=	true;
				
			} else { // Otherwise the entire level resets after death.....
				
				// Without this guard, a second GetHit during the one-second fade would start
				// another fade and another reload.
				if (!dying) {
					
					dying 							=	true;
					
					GetComponent<AudioSource>().clip	=	meow6;
					GetComponent<AudioSource>().Play();
					
					// Player input is switched off for the rest of this instance's life; the
					// reload recreates the scene.
					universalControls.controlAllowed	=	false;
					
					loadingImage.GetComponent<RectTransform>().localScale	=	Vector3.one;
					// Only the RGB is changed to black; the image's current alpha is kept, and
					// deathFade is set true with fadeAway false for the fade to black.
					loadingImage.GetComponent<Image>().color				=	new Color(0, 0, 0, loadingImage.GetComponent<Image>().color.a);
					loadingImage.GetComponent<Image>().color				=	new Color(0, 0, 0, loadingImage.GetComponent<Image>().color.a);
					
					loadingImage.GetComponent<LoadingImage>().fadeAway		=	false;
					loadingImage.GetComponent<LoadingImage>().deathFade 	=	true;
					
					// Wait for the loading image to fade to black before resetting the level:
					yield return new WaitForSeconds(1);  
					
					PlayerLiquidControl.damageAnimationPlaying	= false;
					
					l0.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l1.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l2.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l3.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l4.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l5.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l6.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l7.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l8.GetComponent<PlayerLiquidControl>().ResetSpeed();
					
					// Reloading the active scene by name restarts the level from its saved scene
					// state, which resets health, dying and every found reference.
					SceneManager.LoadScene(SceneManager.GetActiveScene().name);
				} // This 'if' needs to be here to make sure that death doesn't repeat on a single player instance.
				
			}
		}
}
