/*
 * Drives one piece of a nine-body soft player whose pieces are named Liquid 0 to Liquid 8. Each
 * piece carries this component, finds the shared parts by name in Start, and switches between
 * normal, liquid and steam modes from its isLiquid and isSteam flags. Update sets collider radius,
 * joint distance, speed and collision detection for the current mode. FixedUpdate applies gravity,
 * horizontal drive and steam lift as forces. Color and feature scaling run on a 0.01 second
 * repeating invoke of ColorLerper, steered by LerpColors; many tuning values and flags are static,
 * so all nine pieces share them.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class PlayerLiquidControl : MonoBehaviour
{
		/// <summary>
		/// Set false by Update while in steam mode and back to true when steam ends; gates the
		/// whole liquid branch of Update.
		/// </summary>
		public bool liquidAllowed;

		/// <summary>
		/// Set false while liquid and true when leaving liquid, so liquid and steam modes exclude
		/// each other.
		/// </summary>
		public bool steamAllowed;

		/// <summary>
		/// One-shot flag: the first Update in liquid mode spends it on a downward impulse, and
		/// leaving liquid or steam rearms it.
		/// </summary>
		public bool bodyslamAllowed;

		public bool movementAllowed;

		/// <summary>
		/// Read each FixedUpdate to push with the current speed; nothing in this class sets it or
		/// goRight.
		/// </summary>
		public bool goLeft;

		public bool goRight;

		public bool isLiquid;

		public bool isSteam;

		/// <summary>
		/// Rearmed on leaving liquid mode and cleared once Liquid 0 starts a water or steam clip,
		/// so a clip starts once per mode entry.
		/// </summary>
		public bool playSFX;

		public GameObject player;

		public GameObject tail;

		public GameObject leftEar;

		public GameObject rightEar;

		public GameObject face;

		public GameObject canvas;

		public GameObject liquid0;

		public GameObject liquid1;

		public GameObject liquid2;

		public GameObject liquid3;

		public GameObject liquid4;

		public GameObject liquid5;

		public GameObject liquid6;

		public GameObject liquid7;

		public GameObject liquid8;

		public SpriteRenderer liquid0Sprite;

		public SpriteRenderer liquid1Sprite;

		public SpriteRenderer liquid2Sprite;

		public SpriteRenderer liquid3Sprite;

		public SpriteRenderer liquid4Sprite;

		public SpriteRenderer liquid5Sprite;

		public SpriteRenderer liquid6Sprite;

		public SpriteRenderer liquid7Sprite;

		public SpriteRenderer liquid8Sprite;

		public SpriteRenderer faceSprite;

		public SpriteRenderer tailSprite;

		public SpriteRenderer leftEarSprite;

		public SpriteRenderer rightEarSprite;

		public Transform tailTransform;

		public Transform leftEarTransform;

		public Transform rightEarTransform;

		public AudioSource playerAudio;

		public SpriteRenderer sprite;

		public CircleCollider2D objectCollider;

		public DistanceJoint2D joint;

		/// <summary>
		/// Bodies of the nine pieces, fetched in Start; Update, StopLeft and StopRight act on all
		/// nine together.
		/// </summary>
		public Rigidbody2D liquid0RB;

		public Rigidbody2D liquid1RB;

		public Rigidbody2D liquid2RB;

		public Rigidbody2D liquid3RB;

		public Rigidbody2D liquid4RB;

		public Rigidbody2D liquid5RB;

		public Rigidbody2D liquid6RB;

		public Rigidbody2D liquid7RB;

		public Rigidbody2D liquid8RB;

		public Rigidbody2D rb;

		/// <summary>
		/// Static tuning values, set in the static constructor and shared by every instance, so
		/// changing one affects all nine pieces.
		/// </summary>
		[NonSerialized]
		public static float defaultDistance;

		[NonSerialized]
		public static float liquidDistance;

		[NonSerialized]
		public static float steamDistance;

		[NonSerialized]
		public static float defaultRadius;

		[NonSerialized]
		public static float liquidRadius;

		[NonSerialized]
		public static float defaultSpeed;

		[NonSerialized]
		public static float liquidSpeed;

		[NonSerialized]
		public static float steamSpeed;

		[NonSerialized]
		public static float correctionDivider;

		[NonSerialized]
		public static float extraGravity;

		[NonSerialized]
		public static float rotationSpeed;

		[NonSerialized]
		public static float liquidPower;

		[NonSerialized]
		public static float steamPower;

		/// <summary>
		/// Per-piece drive force; Update swaps it to liquidSpeed or steamSpeed and ColorLerper
		/// eases it back to defaultSpeed.
		/// </summary>
		public float speed;

		[NonSerialized]
		public static bool useDetailSprites;

		public SpriteRenderer colorLerper;

		/// <summary>
		/// Shared across pieces; when true ColorLerper skips color and scale work and only adjusts
		/// speed.
		/// </summary>
		[NonSerialized]
		public static bool damageAnimationPlaying;

		[NonSerialized]
		public static bool liquidLerpingInProgress;

		/// <summary>
		/// Target color before the latest LerpColors call, written only by Liquid 0; ColorLerper
		/// compares it with steamMetaColor and steamColor to pick a branch.
		/// </summary>
		[NonSerialized]
		public static Color previousColor;

		public Color colorToLerpTo;

		/// <summary>
		/// 1 makes ColorLerper grow tail and ears back to full size; 0 shrinks them to zero.
		/// </summary>
		public int scaleFeatures;

		/// <summary>
		/// Color of this object's renderer at Awake; each instance's Awake overwrites it, so the
		/// last piece to wake sets the shared value.
		/// </summary>
		[NonSerialized]
		public static Color defaultColor;

		public Color steamColor;

		public Color steamMetaColor;

		public Color liquidColor;

		public Color liquidMetaColor;

		public AudioClip waterAudio1;

		public AudioClip waterAudio2;

		public AudioClip waterAudio3;

		public AudioClip waterAudio4;

		public AudioClip waterAudio5;

		public AudioClip waterAudio6;

		public AudioClip waterAudio7;

		public AudioClip steamAudio;

		/// <summary>
		/// Holds the 1 to 7 roll that picks a water clip.
		/// </summary>
		public float playSFXnum;

		[NonSerialized]
		public static bool useMetaballs;

		[NonSerialized]
		public static float colorFadeTime;

		/// <summary>
		/// Instance defaults before serialized inspector values are applied; Start replaces speed
		/// with defaultSpeed anyway.
		/// </summary>
		public PlayerLiquidControl()
		{
			liquidAllowed = true;
			steamAllowed = true;
			movementAllowed = true;
			speed = 2;
			scaleFeatures = 1;
		}

		/// <summary>
		/// Resets shared flags so a new scene starts with no damage animation or lerp in progress,
		/// and records the default color that Start passes to LerpColors.
		/// </summary>
		public virtual void Awake()
		{
			defaultColor = this.GetComponent<SpriteRenderer>().color;
			previousColor = defaultColor;
			damageAnimationPlaying = false;
			liquidLerpingInProgress = false;
		}

		public virtual void Start()
		{
			// Objects are found by exact name; a missing one leaves its field null and the
			// GetComponent calls below throw.
			player = GameObject.Find("Player");
			tail = GameObject.Find("Tail");
			leftEar = GameObject.Find("Ear Left");
			rightEar = GameObject.Find("Ear Right");
			face = GameObject.Find("Face");
			canvas = GameObject.Find("Canvas");
			liquid0 = GameObject.Find("Liquid 0");
			liquid1 = GameObject.Find("Liquid 1");
			liquid2 = GameObject.Find("Liquid 2");
			liquid3 = GameObject.Find("Liquid 3");
			liquid4 = GameObject.Find("Liquid 4");
			liquid5 = GameObject.Find("Liquid 5");
			liquid6 = GameObject.Find("Liquid 6");
			liquid7 = GameObject.Find("Liquid 7");
			liquid8 = GameObject.Find("Liquid 8");
			sprite = gameObject.GetComponent<SpriteRenderer>();
			objectCollider = gameObject.GetComponent<CircleCollider2D>();
			joint = gameObject.GetComponent<DistanceJoint2D>();
			faceSprite = face.GetComponent<SpriteRenderer>();
			tailSprite = tail.GetComponent<SpriteRenderer>();
			leftEarSprite = leftEar.GetComponent<SpriteRenderer>();
			rightEarSprite = rightEar.GetComponent<SpriteRenderer>();
			tailTransform = tail.GetComponent<Transform>();
			leftEarTransform = leftEar.GetComponent<Transform>();
			rightEarTransform = rightEar.GetComponent<Transform>();
			colorLerper = GameObject.Find("Color Lerper").GetComponent<SpriteRenderer>();
			playerAudio = player.GetComponent<AudioSource>();
			liquid0RB = liquid0.GetComponent<Rigidbody2D>();
			liquid1RB = liquid1.GetComponent<Rigidbody2D>();
			liquid2RB = liquid2.GetComponent<Rigidbody2D>();
			liquid3RB = liquid3.GetComponent<Rigidbody2D>();
			liquid4RB = liquid4.GetComponent<Rigidbody2D>();
			liquid5RB = liquid5.GetComponent<Rigidbody2D>();
			liquid6RB = liquid6.GetComponent<Rigidbody2D>();
			liquid7RB = liquid7.GetComponent<Rigidbody2D>();
			liquid8RB = liquid8.GetComponent<Rigidbody2D>();
			rb = gameObject.GetComponent<Rigidbody2D>();
			speed = defaultSpeed;
			// Impulses of 0.1 push Liquid 0 to 7 outward along the four axes and four diagonals so
			// the blob spreads at start; Liquid 8 gets none.
			liquid0RB.AddForce(new Vector2(0.1f, 0), ForceMode2D.Impulse);
			liquid1RB.AddForce(new Vector2(-0.1f, 0), ForceMode2D.Impulse);
			liquid2RB.AddForce(new Vector2(0, 0.1f), ForceMode2D.Impulse);
			liquid3RB.AddForce(new Vector2(0, -0.1f), ForceMode2D.Impulse);
			liquid4RB.AddForce(new Vector2(0.1f, 0.1f), ForceMode2D.Impulse);
			liquid5RB.AddForce(new Vector2(0.1f, -0.1f), ForceMode2D.Impulse);
			liquid6RB.AddForce(new Vector2(-0.1f, 0.1f), ForceMode2D.Impulse);
			liquid7RB.AddForce(new Vector2(-0.1f, -0.1f), ForceMode2D.Impulse);
			// Face alpha steps down by 0.1 per level, from 0.9 in W9L2 to 0.2 in W9L9; for example
			// W9L5 gives 0.6. Other scenes keep the sprite's own alpha.
			if (SceneManager.GetActiveScene().name == "W9L2")
			{
				Color faceColor = faceSprite.color;
				faceColor.a = 0.9f;
				faceSprite.color = faceColor;
			}
			if (SceneManager.GetActiveScene().name == "W9L3")
			{
				Color faceColor = faceSprite.color;
				faceColor.a = 0.8f;
				faceSprite.color = faceColor;
			}
			if (SceneManager.GetActiveScene().name == "W9L4")
			{
				Color faceColor = faceSprite.color;
				faceColor.a = 0.7f;
				faceSprite.color = faceColor;
			}
			if (SceneManager.GetActiveScene().name == "W9L5")
			{
				Color faceColor = faceSprite.color;
				faceColor.a = 0.6f;
				faceSprite.color = faceColor;
			}
			if (SceneManager.GetActiveScene().name == "W9L6")
			{
				Color faceColor = faceSprite.color;
				faceColor.a = 0.5f;
				faceSprite.color = faceColor;
			}
			if (SceneManager.GetActiveScene().name == "W9L7")
			{
				Color faceColor = faceSprite.color;
				faceColor.a = 0.4f;
				faceSprite.color = faceColor;
			}
			if (SceneManager.GetActiveScene().name == "W9L8")
			{
				Color faceColor = faceSprite.color;
				faceColor.a = 0.3f;
				faceSprite.color = faceColor;
			}
			if (SceneManager.GetActiveScene().name == "W9L9")
			{
				Color faceColor = faceSprite.color;
				faceColor.a = 0.2f;
				faceSprite.color = faceColor;
			}
			// The last W9 level and all ten LP2 levels hide the face completely.
			if (SceneManager.GetActiveScene().name == "W9L10" || SceneManager.GetActiveScene().name == "LP2L1" || SceneManager.GetActiveScene().name == "LP2L2" || SceneManager.GetActiveScene().name == "LP2L3" || SceneManager.GetActiveScene().name == "LP2L4" || SceneManager.GetActiveScene().name == "LP2L5" || SceneManager.GetActiveScene().name == "LP2L6" || SceneManager.GetActiveScene().name == "LP2L7" || SceneManager.GetActiveScene().name == "LP2L8" || SceneManager.GetActiveScene().name == "LP2L9" || SceneManager.GetActiveScene().name == "LP2L10")
			{
				Color faceColor = faceSprite.color;
				faceColor.a = 0;
				faceSprite.color = faceColor;
			}
			// From here ColorLerper runs every 0.01 s, and LerpColors sets the first target to the
			// default color with features at full size.
			InvokeRepeating("ColorLerper", 0.01f, 0.01f);
			LerpColors(defaultColor, 1);
		}

		/// <summary>
		/// Restores the drive force to defaultSpeed, undoing a liquid or steam speed.
		/// </summary>
		public virtual void ResetSpeed()
		{
			speed = defaultSpeed;
		}

		/// <summary>
		/// Forces use Force mode and so act per physics step. Extra gravity of 0.5 pulls down every
		/// step even when movement is disabled; drive and steam lift need movementAllowed.
		/// </summary>
		public virtual void FixedUpdate()
		{
			rb.AddForce(new Vector2(0, -extraGravity), ForceMode2D.Force);
			if (movementAllowed)
			{
				if (goLeft)
				{
					rb.AddForce(new Vector2(-speed, 0), ForceMode2D.Force);
				}
				if (goRight)
				{
					rb.AddForce(new Vector2(speed, 0), ForceMode2D.Force);
				}
				// Steam lift of 2.5 upward works against both normal gravity and extraGravity.
				if (steamAllowed && isSteam)
				{
					rb.AddForce(new Vector2(0, steamPower), ForceMode2D.Force);
				}
			}
		}

		/// <summary>
		/// Mode switching runs per frame. The liquid block runs first, so its change to
		/// steamAllowed already decides the steam block below in the same frame.
		/// </summary>
		public virtual void Update()
		{
			if (!movementAllowed)
			{
				return;
			}
			if (liquidAllowed)
			{
				if (isLiquid)
				{
					// Continuous detection guards the shrunken, faster liquid pieces against
					// passing through colliders; the normal branch goes back to Discrete.
					liquid0RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
					liquid1RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
					liquid2RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
					liquid3RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
					liquid4RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
					liquid5RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
					liquid6RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
					liquid7RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
					liquid8RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
					// Only Liquid 0 plays sound, and only while the source is idle, so nine pieces
					// don't stack clips.
					if (gameObject.name == "Liquid 0" && playSFX && !playerAudio.isPlaying)
					{
						// The int overload excludes the upper bound, so the roll is 1 to 7 and
						// always matches one clip.
						playSFXnum = UnityEngine.Random.Range(1, 8);
						if (playSFXnum == 1)
						{
							playerAudio.clip = waterAudio1;
						}
						else if (playSFXnum == 2)
						{
							playerAudio.clip = waterAudio2;
						}
						else if (playSFXnum == 3)
						{
							playerAudio.clip = waterAudio3;
						}
						else if (playSFXnum == 4)
						{
							playerAudio.clip = waterAudio4;
						}
						else if (playSFXnum == 5)
						{
							playerAudio.clip = waterAudio5;
						}
						else if (playSFXnum == 6)
						{
							playerAudio.clip = waterAudio6;
						}
						else if (playSFXnum == 7)
						{
							playerAudio.clip = waterAudio7;
						}
						playerAudio.Play();
						playSFX = false;
					}
					// Entering liquid disables steam and applies the liquid tuning: speed 5.5,
					// collider radius 0.9, joint distance 0.5.
					steamAllowed = false;
					speed = liquidSpeed;
					objectCollider.radius = liquidRadius;
					joint.distance = liquidDistance;
					if (bodyslamAllowed)
					{
						// Downward impulse of liquidPower (2), once per liquid entry.
						rb.AddForce(new Vector2(0, - liquidPower), ForceMode2D.Impulse);
						bodyslamAllowed = false;
					}
				}
				else
				{
					liquid0RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
					liquid1RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
					liquid2RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
					liquid3RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
					liquid4RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
					liquid5RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
					liquid6RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
					liquid7RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
					liquid8RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
					// Leaving liquid restores radius 3 and joint distance 0.2 and rearms steam,
					// sound and bodyslam; speed is left for ColorLerper to ease back.
					steamAllowed = true;
					playSFX = true;
					objectCollider.radius = defaultRadius;
					joint.distance = defaultDistance;
					bodyslamAllowed = true;
				}
			}
			else
			{
				// With liquid disallowed, as in steam mode, the pieces stay on discrete detection.
				liquid0RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
				liquid1RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
				liquid2RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
				liquid3RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
				liquid4RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
				liquid5RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
				liquid6RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
				liquid7RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
				liquid8RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
			}
			if (steamAllowed)
			{
				if (isSteam)
				{
					// Unlike the water clip, the steam clip restarts even if a sound is playing.
					if (gameObject.name == "Liquid 0" && playSFX)
					{
						playerAudio.clip = steamAudio;
						playerAudio.Play();
						playSFX = false;
					}
					// Steam blocks liquid, slows the drive to 0.25 and sets joint distance to
					// 0.35; the collider radius keeps whatever value it had.
					liquidAllowed = false;
					speed = steamSpeed;
					joint.distance = steamDistance;
				}
				else
				{
					// Outside steam, liquid is re-allowed and the default radius and joint
					// distance are reapplied every frame.
					liquidAllowed = true;
					objectCollider.radius = defaultRadius;
					joint.distance = defaultDistance;
					bodyslamAllowed = true;
				}
			}
		}

		/// <summary>
		/// Repeating callback rather than a frame method: Time.deltaTime is the last frame's delta,
		/// so each lerp step is colorFadeTime times a multiplier times that delta. Returns early if
		/// the Color Lerper renderer is gone.
		/// </summary>
		public virtual void ColorLerper()
		{
			if (!colorLerper)
			{
				return;
			}
			if (!damageAnimationPlaying)
			{
				// With scaleFeatures 0 this loop shrinks tail and ears within a single call until
				// the tail's x scale is at most 0.015; each pass scales by about 1 -
				// 2.5·colorFadeTime·deltaTime, i.e. 1 - 0.0167 at a 1/60 s frame.
				while (scaleFeatures == 0 && tailTransform.localScale.x > 0.015f)
				{
					tailTransform.localScale = Vector3.Lerp(tailTransform.localScale, Vector3.zero, colorFadeTime * 2.5f * Time.deltaTime);
					leftEarTransform.localScale = Vector3.Lerp(leftEarTransform.localScale, Vector3.zero, colorFadeTime * 2.5f * Time.deltaTime);
					rightEarTransform.localScale = Vector3.Lerp(rightEarTransform.localScale, Vector3.zero, colorFadeTime * 2.5f * Time.deltaTime);
				}
				// Then all three are snapped to exactly zero.
				if (scaleFeatures == 0)
				{
					tailTransform.localScale = Vector3.zero;
					leftEarTransform.localScale = Vector3.zero;
					rightEarTransform.localScale = Vector3.zero;
				}
				// Returning from steam to default fades at colorFadeTime/25 (0.016) times
				// deltaTime, much slower than other targets, while speed climbs 0.02 per call up
				// to defaultSpeed; from steamSpeed 0.25 that takes 88 calls.
				if (previousColor == steamMetaColor && colorToLerpTo == defaultColor)
				{
					colorLerper.material.SetColor("_Color", Color.Lerp(colorLerper.material.color, colorToLerpTo, colorFadeTime / 25 * Time.deltaTime));
					if (useMetaballs)
					{
						sprite.color = colorLerper.material.color;
					}
					else
					{
						sprite.color = colorLerper.material.color;
					}
					// Speed above default, such as 5.5 after liquid, is clamped straight down to
					// 2.
					if (speed >= defaultSpeed)
					{
						if (speed > defaultSpeed)
						{
							speed = defaultSpeed;
						}
					}
					else
					{
						speed += 0.02f;
					}
				}
				else if (colorToLerpTo == defaultColor && !useMetaballs)
				{
					// Same slow fade and speed recovery when the target is default and metaballs
					// are off, whatever the previous color.
					colorLerper.material.SetColor("_Color", Color.Lerp(colorLerper.material.color, colorToLerpTo, colorFadeTime / 25 * Time.deltaTime));
					if (useMetaballs)
					{
						sprite.color = colorLerper.material.color;
					}
					else
					{
						sprite.color = colorLerper.material.color;
					}
					if (speed >= defaultSpeed)
					{
						if (speed > defaultSpeed)
						{
							speed = defaultSpeed;
						}
					}
					else
					{
						speed += 0.02f;
					}
				}
				else if (colorToLerpTo == steamMetaColor)
				{
					// Toward the steam color the fade runs at twice colorFadeTime; without
					// metaballs the sprite jumps straight to steamColor.
					colorLerper.material.SetColor("_Color", Color.Lerp(colorLerper.material.color, colorToLerpTo, colorFadeTime * 2 * Time.deltaTime));
					if (useMetaballs)
					{
						sprite.color = colorLerper.material.color;
					}
					else
					{
						sprite.color = steamColor;
					}
				}
				else
				{
					// Any other target fades at colorFadeTime·deltaTime and, without metaballs,
					// the sprite takes the target at once. Speed snaps to default for the default
					// color, otherwise creeps up 0.02 per call.
					colorLerper.material.SetColor("_Color", Color.Lerp(colorLerper.material.color, colorToLerpTo, colorFadeTime * Time.deltaTime));
					if (useMetaballs)
					{
						sprite.color = colorLerper.material.color;
					}
					else
					{
						sprite.color = colorToLerpTo;
					}
					if (colorToLerpTo == defaultColor)
					{
						speed = defaultSpeed;
					}
					else if (speed < defaultSpeed)
					{
						speed += 0.02f;
					}
				}
				if (scaleFeatures == 1)
				{
					// Features regrow only while the lerper's blue is above the target's blue
					// minus 0.3: with target blue 1.0, 0.6 waits and 0.75 proceeds. That pass adds
					// a second color step and eases tail toward 0.4 and ears toward 22 by 22.
					if (!(colorLerper.material.color.b <= colorToLerpTo.b - 0.3f))
					{
						colorLerper.material.SetColor("_Color", Color.Lerp(colorLerper.material.color, colorToLerpTo, colorFadeTime * 2 * Time.deltaTime));
						sprite.color = colorLerper.material.color;
						tailTransform.localScale = Vector3.Lerp(tailTransform.localScale, new Vector3(0.4f, 0.4f, 0.4f), colorFadeTime * 2 * Time.deltaTime);
						leftEarTransform.localScale = Vector3.Lerp(leftEarTransform.localScale, new Vector3(22, 22, 1), colorFadeTime * 2 * Time.deltaTime);
						rightEarTransform.localScale = Vector3.Lerp(rightEarTransform.localScale, new Vector3(22, 22, 1), colorFadeTime * 2 * Time.deltaTime);
					}
				}
				// Tail and ears are forced back to white on every call outside the damage
				// animation.
				tailSprite.color = Color.white;
				leftEarSprite.color = Color.white;
				rightEarSprite.color = Color.white;
			}
			else if (previousColor == steamMetaColor || previousColor == steamColor && colorToLerpTo == defaultColor)
			{
				// During damage after steam (previousColor is steamMetaColor, or steamColor with a
				// default target, since && binds before ||), speed creeps up by 0.02·deltaTime per
				// call, far slower than the 0.02 steps above.
				if (speed < defaultSpeed)
				{
					speed += 0.02f * Time.deltaTime;
				}
			}
			else
			{
				// Otherwise damage leaves color alone, and a default target snaps speed back.
				if (colorToLerpTo == steamMetaColor)
				{
					return;
				}
				if (colorToLerpTo == defaultColor)
				{
					speed = defaultSpeed;
				}
			}
		}

		/// <summary>
		/// Records the outgoing target (Liquid 0 only, since previousColor is shared), then stores
		/// the new target and feature mode that ColorLerper reads on its next call.
		/// </summary>
		public virtual void LerpColors(Color givenColorToLerpTo, int givenScaleFeatures)
		{
			if (gameObject.name == "Liquid 0")
			{
				previousColor = colorToLerpTo;
			}
			colorToLerpTo = givenColorToLerpTo;
			scaleFeatures = givenScaleFeatures;
		}

		/// <summary>
		/// Zeroes the horizontal velocity of all nine pieces while keeping vertical motion; skipped
		/// if Start has not yet fetched the bodies.
		/// </summary>
		public virtual void StopLeft()
		{
			if (liquid0RB)
			{
				liquid0RB.velocity = new Vector2(0, liquid0RB.velocity.y);
				liquid1RB.velocity = new Vector2(0, liquid1RB.velocity.y);
				liquid2RB.velocity = new Vector2(0, liquid2RB.velocity.y);
				liquid3RB.velocity = new Vector2(0, liquid3RB.velocity.y);
				liquid4RB.velocity = new Vector2(0, liquid4RB.velocity.y);
				liquid5RB.velocity = new Vector2(0, liquid5RB.velocity.y);
				liquid6RB.velocity = new Vector2(0, liquid6RB.velocity.y);
				liquid7RB.velocity = new Vector2(0, liquid7RB.velocity.y);
				liquid8RB.velocity = new Vector2(0, liquid8RB.velocity.y);
			}
		}

		/// <summary>
		/// Clears x velocity exactly as StopLeft does.
		/// </summary>
		public virtual void StopRight()
		{
			if (liquid0RB)
			{
				liquid0RB.velocity = new Vector2(0, liquid0RB.velocity.y);
				liquid1RB.velocity = new Vector2(0, liquid1RB.velocity.y);
				liquid2RB.velocity = new Vector2(0, liquid2RB.velocity.y);
				liquid3RB.velocity = new Vector2(0, liquid3RB.velocity.y);
				liquid4RB.velocity = new Vector2(0, liquid4RB.velocity.y);
				liquid5RB.velocity = new Vector2(0, liquid5RB.velocity.y);
				liquid6RB.velocity = new Vector2(0, liquid6RB.velocity.y);
				liquid7RB.velocity = new Vector2(0, liquid7RB.velocity.y);
				liquid8RB.velocity = new Vector2(0, liquid8RB.velocity.y);
			}
		}

		/// <summary>
		/// Sets climbAllowed on the PlayerJump of each of the nine pieces; needs Start to have
		/// found them.
		/// </summary>
		public virtual void EnableClimb()
		{
			liquid0.GetComponent<PlayerJump>().climbAllowed = true;
			liquid1.GetComponent<PlayerJump>().climbAllowed = true;
			liquid2.GetComponent<PlayerJump>().climbAllowed = true;
			liquid3.GetComponent<PlayerJump>().climbAllowed = true;
			liquid4.GetComponent<PlayerJump>().climbAllowed = true;
			liquid5.GetComponent<PlayerJump>().climbAllowed = true;
			liquid6.GetComponent<PlayerJump>().climbAllowed = true;
			liquid7.GetComponent<PlayerJump>().climbAllowed = true;
			liquid8.GetComponent<PlayerJump>().climbAllowed = true;
		}

		/// <summary>
		/// Clears climbAllowed on the PlayerJump of all nine pieces.
		/// </summary>
		public virtual void DisableClimb()
		{
			liquid0.GetComponent<PlayerJump>().climbAllowed = false;
			liquid1.GetComponent<PlayerJump>().climbAllowed = false;
			liquid2.GetComponent<PlayerJump>().climbAllowed = false;
			liquid3.GetComponent<PlayerJump>().climbAllowed = false;
			liquid4.GetComponent<PlayerJump>().climbAllowed = false;
			liquid5.GetComponent<PlayerJump>().climbAllowed = false;
			liquid6.GetComponent<PlayerJump>().climbAllowed = false;
			liquid7.GetComponent<PlayerJump>().climbAllowed = false;
			liquid8.GetComponent<PlayerJump>().climbAllowed = false;
		}

		public virtual void Main()
		{
		}

		/// <summary>
		/// Shared tuning: liquid is faster (5.5 vs 2) with a smaller collider (0.9 vs 3) and a
		/// longer joint (0.5 vs 0.2), while steam is slow (0.25) with joint distance 0.35.
		/// </summary>
		static PlayerLiquidControl()
		{
			defaultDistance = 0.2f;
			liquidDistance = 0.5f;
			steamDistance = 0.35f;
			defaultRadius = 3;
			liquidRadius = 0.9f;
			defaultSpeed = 2;
			liquidSpeed = 5.5f;
			steamSpeed = 0.25f;
			correctionDivider = 2;
			extraGravity = 0.5f;
			rotationSpeed = 2;
			liquidPower = 2;
			steamPower = 2.5f;
			useMetaballs = true;
			colorFadeTime = 0.4f;
		}
}
