using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

[System.Serializable]
public class MainCamera : MonoBehaviour
{
	public void Start()
	{
		// A missing key reads as 0, which mutes the game; a stored 75 gives 0.75.
		AudioListener.volume = PlayerPrefs.GetInt("MainVolumeSetting") / 100f;	// Set the volume of the game according to what the player has in settings

		// A missing key also reads as 0 here, so metaballs, fog and bloom are all off until the
		// player saves settings.
		if (PlayerPrefs.GetInt("UseMetaballs") == 0)		// If the player doesn't want to use metaballs
		{
			gameObject.GetComponent<Camera>().cullingMask = -1;	// Then set the camera to render everything
			gameObject.GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;	// With a solid color clear flag
			Destroy(GameObject.Find("Metaball Camera"));	// Destroy the metaball camera
		}

		// Only Fog 1 is checked; Fog 2 is destroyed on the same condition.
		if (PlayerPrefs.GetInt("FogSetting") == 0 && GameObject.Find("Fog 1"))	// If the player doesn't want to see fog and fog exists
		{
			Destroy(GameObject.Find("Fog 1"));	// Destroy the first fog particle system
			Destroy(GameObject.Find("Fog 2"));	// Destroy the second fog particle system
		}
		
		if (PlayerPrefs.GetInt("BloomSetting") == 0)		// If the player doesn't want to see bloom
		{
			Destroy(gameObject.GetComponent<BloomOptimized>());	// Destroy the bloom script on the camera
		}

		if (SceneManager.GetActiveScene().name == "W9L1" || SceneManager.GetActiveScene().name == "W9L2" ||
			SceneManager.GetActiveScene().name == "W9L3" || SceneManager.GetActiveScene().name == "W9L4" ||
			SceneManager.GetActiveScene().name == "W9L5" || SceneManager.GetActiveScene().name == "W9L6" ||
			SceneManager.GetActiveScene().name == "W9L7" || SceneManager.GetActiveScene().name == "W9L8" ||
			SceneManager.GetActiveScene().name == "W9L9")
		{
			gameObject.GetComponent<Camera>().backgroundColor = new Color(0.15f, 0.15f, 0.15f, 1f);
			// Nothing else runs here, so the component removes itself; only W9L10 keeps it.
			Destroy(this);
		}
		else if (SceneManager.GetActiveScene().name == "W9L10")
		{
			gameObject.GetComponent<Camera>().backgroundColor = new Color(0f, 0f, 0f, 1f);
		}
		else
		{
			Destroy(this);
		}
	}
}
