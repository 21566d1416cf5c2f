using UnityEngine;

/// <summary>
/// Applies saved audio and effect settings to the camera once, then removes this script.
/// </summary>
public class MainCameraLP1 : MonoBehaviour
{
	// This script sets the volume of the AudioListener and removes effects not used in the Companion / Legacy player
	// This is so that the main camera can be used as it looks the best in all settings

	// Volume
	// For some reason, PlayerPrefs.GetFloat wasn't working properly, so I decided to use GetInt instead and convert it to the 0 - 1 value on load
	void Start()
    {
		// Get volume
		AudioListener.volume = PlayerPrefs.GetInt ("MainVolumeSetting") / 100f;

		// Remove effects if not used
		if (PlayerPrefs.GetInt ("CompanionVignetteSetting") == 0) Destroy (gameObject.GetComponent <UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration> ());
		// A setting of 0 destroys the effect component. Any other value, including an unset key
		// read as 0, is handled by the line above.
		if (PlayerPrefs.GetInt ("CompanionBloomSetting") == 0) Destroy (gameObject.GetComponent <UnityStandardAssets.ImageEffects.BloomOptimized> ());
		// If the camera has no SunShafts component, Destroy receives null and nothing is removed.
		if (PlayerPrefs.GetInt ("CompanionSunShaftSetting") == 0) Destroy (gameObject.GetComponent <UnityStandardAssets.ImageEffects.SunShafts> ());

		// Destroy self
		Destroy (this);
	}
}
