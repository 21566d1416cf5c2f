// Stand-ins for outside code the scripts call: the UnityScript runtime's parseFloat, the
// standard camera effects (empty: there is no renderer), the GameJolt sign-in UI (the service is
// not here), and the store's plugin (JumpPlugin) and cloud data (PlayFabManager).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		// A real conversion: the value's text read as a float.
		public static float parseFloat(object value)
		{
			return float.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		}
	}
}

namespace UnityStandardAssets.ImageEffects
{
	public class BloomOptimized : MonoBehaviour
	{
	}

	public class SunShafts : MonoBehaviour
	{
	}

	public class VignetteAndChromaticAberration : MonoBehaviour
	{
	}
}

namespace GameJolt.UI
{
	public class Manager : MonoBehaviour
	{
		// Sign-in is not available in this build.
		public void ShowSignIn()
		{
			Debug.Log("GameJolt sign-in is not available.");
		}
	}
}

// The store's plugin: leaving goes through the engine's quit.
public class JumpPlugin : MonoBehaviour
{
	public void Exit()
	{
		Application.Quit();
	}
}

// The store's cloud data: its own key/value data; a key it doesn't hold throws.
public class PlayFabManager : MonoBehaviour
{
	public Dictionary<string, string> data = new Dictionary<string, string>();

	public string GetDataValueForKey(string key)
	{
		if (!data.ContainsKey(key)) throw new KeyNotFoundException("No cloud value for " + key);
		return data[key];
	}
}
