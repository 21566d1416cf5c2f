using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class BackgroundParticles : MonoBehaviour {
	public void Start () {
		for (int world = 1; world <= 8; world++) {
			// Only objects named for worlds 1 to 8 are checked.
			if (gameObject.name != "Background Particles W" + world) continue;
			// particles of one world are removed in the levels of every other world
			string sceneName = SceneManager.GetActiveScene().name;
			// World 9 levels remove every world's particles, since no object is named for world 9.
			for (int otherWorld = 1; otherWorld <= 9; otherWorld++) {
				if (otherWorld == world) continue;
				for (int level = 1; level <= 10; level++) {
					if (sceneName == "W" + otherWorld + "L" + level) UnityEngine.Object.Destroy(gameObject);
				}
			}
			// A name matches only one world, so the remaining worlds need no check.
			break;
		}
	}
}
