/*
 * Fades the colors of a level-select menu toward a palette chosen from the current pack and world.
 * Start looks up three sprite renderers and the level select canvas by name, stores the first
 * sprite's color as the default, and hides the canvas. On every physics step, FixedUpdate moves
 * each listed image, the three sprites and, conditionally, the camera background a fixed fraction
 * of the way toward currentColor or currentColorSecondary. It then reads pack and world from the
 * LevelSelectMenu on "Level Select Canvas" to pick the targets for the next step. Setting
 * fadeToDefault sends the targets back to the start colors with a much faster fade.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UIColors : MonoBehaviour
{
	/// <summary>
	/// Fraction of the remaining distance each color covers per FixedUpdate step, so fades slow as
	/// they near the target; at 0.015 a channel going from 0 to 1 is still about 22% short after
	/// 100 steps (0.985^100 ≈ 0.22). Being static, it is shared by every instance, and FixedUpdate
	/// rewrites it on each step.
	/// </summary>
	[System.NonSerialized]
	public static float fadeSpeed= 0.015f;

	public bool fade;
	/// <summary>
	/// When true, the camera background fades toward the secondary color; when false it fades
	/// toward black at twice fadeSpeed.
	/// </summary>
	public bool changeBackgroundColor;

	/*change the color of all UI elements using the following colors*/
	public bool fadeToDefault;

	/// <summary>
	/// Fade targets that FixedUpdate rewrites from the palette below or from the start colors.
	/// </summary>
	public Color currentColor;
	public Color currentColorSecondary;
	/// <summary>
	/// Targets used while fadeToDefault is set; Start captures only startColor, from pC1, so
	/// startColorSecondary keeps its serialized value.
	/// </summary>
	public Color startColor;
	public Color startColorSecondary;

	/// <summary>
	/// Primary and secondary pairs for worlds 1 to 9 of pack 0, selected by world number in
	/// FixedUpdate; the secondary color drives the backgrounds and the camera.
	/// </summary>
	public Color levelColor1 = new Color(26f/255f, 165f/255f, 221f/255f, 1f);
	public Color levelColor1Secondary = new Color(0.05f, 0.55f, 0.7f, 1f);
	public Color levelColor2 = new Color(0.2412414f, 0.748f, 0.7132353f, 1f);
	public Color levelColor2Secondary = new Color(0.1f, 0.6f, 0.55f, 1f);
	public Color levelColor3 = new Color(0.07f, 0.794f, 0.55f, 1f);
	public Color levelColor3Secondary = new Color(0.055f, 0.6f, 0.25f, 1f);
	public Color levelColor4 = new Color(0.383f, 1f, 0.201f, 1f);
	public Color levelColor4Secondary = new Color(0.2f, 0.7f, 0.2f, 1f);
	public Color levelColor5 = new Color(0.527f, 0.33f, 0.735f, 1f);
	public Color levelColor5Secondary = new Color(0.4f, 0.2f, 0.6f, 1f);
	public Color levelColor6 = new Color(0.875f, 0.29f, 0.29f, 1f);
	public Color levelColor6Secondary = new Color(0.7f, 0.2f, 0.2f, 1f);
	public Color levelColor7 = new Color(0.941f, 0.443f, 0.277f, 1f);
	public Color levelColor7Secondary = new Color(0.7f, 0.32f, 0.2f, 1f);
	public Color levelColor8 = new Color(0.528f, 0.779f, 0.287f, 1f);
	public Color levelColor8Secondary = new Color(0.4f, 0.56f, 0.2f, 1f);
	public Color levelColor9 = new Color(0.1f, 0.1f, 0.1f, 1f);
	public Color levelColor9Secondary = new Color(0.2f, 0.2f, 0.2f, 1f);
	/// <summary>
	/// Pairs for pack 1 (world 10) and pack 2 (world 40); both pairs start with the same values.
	/// </summary>
	public Color packColor1 = new Color(0.176f, 0.176f, 0.176f, 1f);
	public Color packColor1Secondary = new Color(0.353f, 0.353f, 0.353f, 1f);
	public Color packColor2 = new Color(0.176f, 0.176f, 0.176f, 1f);
	public Color packColor2Secondary = new Color(0.353f, 0.353f, 0.353f, 1f);

	/// <summary>
	/// Must carry a Camera component, which FixedUpdate fetches on each step to fade its
	/// background.
	/// </summary>
	public GameObject mainCamera;
	public GameObject levelSelectCanvas;

	/*begin list of all level images*/
	public Image level1Image;
	public Image level2Image;
	public Image level3Image;
	public Image level4Image;
	public Image level5Image;
	public Image level6Image;
	public Image level7Image;
	public Image level8Image;
	public Image level9Image;
	public Image level10Image;
	public Image level1CompanionImage;
	public Image level2CompanionImage;
	public Image level3CompanionImage;
	public Image level4CompanionImage;
	public Image level5CompanionImage;
	public Image level6CompanionImage;
	public Image level7CompanionImage;
	public Image level8CompanionImage;
	public Image level9CompanionImage;
	public Image level10CompanionImage;
	public Image level1ResetImage;
	public Image level2ResetImage;
	public Image level3ResetImage;
	public Image level4ResetImage;
	public Image level5ResetImage;
	public Image level6ResetImage;
	public Image level7ResetImage;
	public Image level8ResetImage;
	public Image level9ResetImage;
	public Image level10ResetImage;
	/*end list of all level images*/

	/*begin list of all the world images*/
	public Image world1Image;
	public Image world2Image;
	public Image world3Image;
	public Image world4Image;
	public Image world5Image;
	public Image world6Image;
	public Image world7Image;
	public Image world8Image;
	public Image world9Image;
	public Image world10Image;
	public Image world1CompanionImage;
	public Image world2CompanionImage;
	public Image world3CompanionImage;
	/*end list of all world images*/

	/*begin world backgrounds*/
	public Image worldSelectBackground;
	public Image worldSelectBackgroundCompanion;
	public Image worldSelectBackgroundReset;
	/*end world backgrounds*/

	/*begin package backgrounds*/
	public Image packSelectBackground;
	/*end package backgrounds*/

	/*start package button images*/
	public Image levelPack0ButtonImage;
	public Image levelPack1ButtonImage;
	public Image levelPack2ButtonImage;
	/*end package button images*/

	/* begin secondary color list*/
	public SpriteRenderer pC1;
	public SpriteRenderer pC2;
	public SpriteRenderer pC3;
	/* end secondary color list*/

	public void Start() {		
		// GameObject.Find returns only active objects with these exact names; if one is not found,
		// GetComponent is called on null, throws, and the rest of Start does not run.
		pC1 = GameObject.Find("Primary Color 1").GetComponent<SpriteRenderer>();
		pC2 = GameObject.Find("Primary Color 2").GetComponent<SpriteRenderer>();
		pC3 = GameObject.Find("Primary Color 3").GetComponent<SpriteRenderer>();

		// The first sprite's color at startup becomes the target used when fadeToDefault is set.
		startColor = pC1.color;

		// The canvas is found before it is hidden, since GameObject.Find does not return inactive
		// objects.
		levelSelectCanvas = GameObject.Find("Level Select Canvas");
		levelSelectCanvas.SetActive(false);
	}

	/// <summary>
	/// Runs at the fixed physics rate, so fade duration follows the fixed timestep rather than the
	/// frame rate. Colors blend toward the targets chosen on the previous step, and new targets are
	/// picked at the end, so a change of world takes effect one step later.
	/// </summary>
	public void FixedUpdate () {
		// The camera only fades while the pack-select background has not reached the secondary
		// color; that background is lerped further down in this same step, so the check sees its
		// previous value.
		if (packSelectBackground.color != currentColorSecondary) {
			if (changeBackgroundColor) {
				mainCamera.GetComponent<Camera>().backgroundColor = Color.Lerp(mainCamera.GetComponent<Camera>().backgroundColor, currentColorSecondary, fadeSpeed);
			}
			else {
				// Still gated by the check above; at the normal fadeSpeed this covers 0.03 of the
				// remaining gap per step.
				mainCamera.GetComponent<Camera>().backgroundColor = Color.Lerp(mainCamera.GetComponent<Camera>().backgroundColor, Color.black, fadeSpeed*2);
			}
		}
		// Each Lerp moves fadeSpeed of the remaining gap, e.g. a red channel at 0.2 heading to 1.0
		// becomes 0.2 + 0.8 × 0.015 = 0.212.
		level1Image.color = Color.Lerp(level1Image.color, currentColor, fadeSpeed);
		level2Image.color = Color.Lerp(level2Image.color, currentColor, fadeSpeed);
		level3Image.color = Color.Lerp(level3Image.color, currentColor, fadeSpeed);
		level4Image.color = Color.Lerp(level4Image.color, currentColor, fadeSpeed);
		level5Image.color = Color.Lerp(level5Image.color, currentColor, fadeSpeed);
		level6Image.color = Color.Lerp(level6Image.color, currentColor, fadeSpeed);
		level7Image.color = Color.Lerp(level7Image.color, currentColor, fadeSpeed);
		level8Image.color = Color.Lerp(level8Image.color, currentColor, fadeSpeed);
		level9Image.color = Color.Lerp(level9Image.color, currentColor, fadeSpeed);
		level10Image.color = Color.Lerp(level10Image.color, currentColor, fadeSpeed);

		world1Image.color = Color.Lerp(world1Image.color, currentColor, fadeSpeed);
		world2Image.color = Color.Lerp(world2Image.color, currentColor, fadeSpeed);
		world3Image.color = Color.Lerp(world3Image.color, currentColor, fadeSpeed);
		world4Image.color = Color.Lerp(world4Image.color, currentColor, fadeSpeed);
		world5Image.color = Color.Lerp(world5Image.color, currentColor, fadeSpeed);
		world6Image.color = Color.Lerp(world6Image.color, currentColor, fadeSpeed);
		world7Image.color = Color.Lerp(world7Image.color, currentColor, fadeSpeed);
		world8Image.color = Color.Lerp(world8Image.color, currentColor, fadeSpeed);
		world9Image.color = Color.Lerp(world9Image.color, currentColor, fadeSpeed);

		level1CompanionImage.color = Color.Lerp(level1CompanionImage.color, currentColor, fadeSpeed);
		level2CompanionImage.color = Color.Lerp(level2CompanionImage.color, currentColor, fadeSpeed);
		level3CompanionImage.color = Color.Lerp(level3CompanionImage.color, currentColor, fadeSpeed);
		level4CompanionImage.color = Color.Lerp(level4CompanionImage.color, currentColor, fadeSpeed);
		level5CompanionImage.color = Color.Lerp(level5CompanionImage.color, currentColor, fadeSpeed);
		level6CompanionImage.color = Color.Lerp(level6CompanionImage.color, currentColor, fadeSpeed);
		level7CompanionImage.color = Color.Lerp(level7CompanionImage.color, currentColor, fadeSpeed);
		level8CompanionImage.color = Color.Lerp(level8CompanionImage.color, currentColor, fadeSpeed);
		level9CompanionImage.color = Color.Lerp(level9CompanionImage.color, currentColor, fadeSpeed);
		level10CompanionImage.color = Color.Lerp(level10CompanionImage.color, currentColor, fadeSpeed);

		level1ResetImage.color = Color.Lerp(level1ResetImage.color, currentColor, fadeSpeed);
		level2ResetImage.color = Color.Lerp(level2ResetImage.color, currentColor, fadeSpeed);
		level3ResetImage.color = Color.Lerp(level3ResetImage.color, currentColor, fadeSpeed);
		level4ResetImage.color = Color.Lerp(level4ResetImage.color, currentColor, fadeSpeed);
		level5ResetImage.color = Color.Lerp(level5ResetImage.color, currentColor, fadeSpeed);
		level6ResetImage.color = Color.Lerp(level6ResetImage.color, currentColor, fadeSpeed);
		level7ResetImage.color = Color.Lerp(level7ResetImage.color, currentColor, fadeSpeed);
		level8ResetImage.color = Color.Lerp(level8ResetImage.color, currentColor, fadeSpeed);
		level9ResetImage.color = Color.Lerp(level9ResetImage.color, currentColor, fadeSpeed);
		level10ResetImage.color = Color.Lerp(level10ResetImage.color, currentColor, fadeSpeed);

		world1CompanionImage.color = Color.Lerp(world1CompanionImage.color, currentColor, fadeSpeed);

		world2CompanionImage.color = Color.Lerp(world2CompanionImage.color, currentColor, fadeSpeed);
		world3CompanionImage.color = Color.Lerp(world3CompanionImage.color, currentColor, fadeSpeed);

		// Background images use the secondary color rather than the primary one.
		worldSelectBackground.color = Color.Lerp(worldSelectBackground.color, currentColorSecondary, fadeSpeed);
		worldSelectBackgroundCompanion.color = Color.Lerp(worldSelectBackgroundCompanion.color, currentColorSecondary, fadeSpeed);
		worldSelectBackgroundReset.color = Color.Lerp(worldSelectBackgroundReset.color, currentColorSecondary, fadeSpeed);
		packSelectBackground.color = Color.Lerp(packSelectBackground.color, currentColorSecondary, fadeSpeed);

		levelPack0ButtonImage.color = Color.Lerp(levelPack0ButtonImage.color, currentColor, fadeSpeed);
		levelPack1ButtonImage.color = Color.Lerp(levelPack1ButtonImage.color, currentColor, fadeSpeed);
		levelPack2ButtonImage.color = Color.Lerp(levelPack2ButtonImage.color, currentColor, fadeSpeed);

		// The sprites follow the primary color too, so pC1 drifts away from startColor once the
		// palette changes.
		pC1.color = Color.Lerp (pC1.color, currentColor, fadeSpeed);
		pC2.color = Color.Lerp (pC2.color, currentColor, fadeSpeed);
		pC3.color = Color.Lerp (pC3.color, currentColor, fadeSpeed);

		// Resets the slow speed on each step, so the fast 0.6 speed lasts only while fadeToDefault
		// stays set. Any pack or world not handled below leaves the targets from the previous step
		// in place.
		if (fadeToDefault == false) {
			fadeSpeed = 0.015f;
			// Pack 0 maps worlds 1 through 9 to levelColor1 through levelColor9; world 0 or a
			// world above 9 keeps the previous targets.
			if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().pack == 0) {
				if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world == 1) {
					currentColor = levelColor1;
					currentColorSecondary = levelColor1Secondary;
				}
				else if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world == 2) {
					currentColor = levelColor2;
					currentColorSecondary = levelColor2Secondary;
				}
				else if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world == 3) {
					currentColor = levelColor3;
					currentColorSecondary = levelColor3Secondary;
				}
				else if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world == 4) {
					currentColor = levelColor4;
					currentColorSecondary = levelColor4Secondary;
				}
				else if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world == 5) {
					currentColor = levelColor5;
					currentColorSecondary = levelColor5Secondary;
				}
				else if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world == 6) {
					currentColor = levelColor6;
					currentColorSecondary = levelColor6Secondary;
				}
				else if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world == 7) {
					currentColor = levelColor7;
					currentColorSecondary = levelColor7Secondary;
				}
				else if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world == 8) {
					currentColor = levelColor8;
					currentColorSecondary = levelColor8Secondary;
				}
				else if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world == 9) {
					currentColor = levelColor9;
					currentColorSecondary = levelColor9Secondary;
				}
			}
			else if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().pack == 1) {
				// Pack 1 raises a lower world to 10, so a world left over from pack 0 becomes 10;
				// only world 10 selects packColor1, and higher worlds keep the previous targets.
				if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world < 10) { GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world = 10; }
				if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world == 10) {
					currentColor = packColor1;
					currentColorSecondary = packColor1Secondary;
				}
			}
			else if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().pack == 2) {
				// Same floor for pack 2 at 40, e.g. world 12 is rewritten to 40 and then gets
				// packColor2.
				if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world < 40) { GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world = 40; }
				if (GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().world == 40) {
					currentColor = packColor2;
					currentColorSecondary = packColor2Secondary;
				}
			} 

		}
		else {
			// At a speed of 0.6, each step covers 60% of the gap, leaving 0.4 after one step and
			// 0.16 after two, so the start colors return almost at once.
			currentColor = startColor;
			currentColorSecondary = startColorSecondary;
			fadeSpeed = 0.6f;
		}
	}
}
