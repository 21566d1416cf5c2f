using UnityEngine;

/// <summary>
/// Once the player reaches it, PlayerHealth sends a dead player back here. The PlayerPrefs key
/// outlives the level reload; ExitLevelDoor deletes it.
/// </summary>
[System.Serializable]
public class CheckPoint : MonoBehaviour
{
	public static bool checkpointGet;

	public void Start()
	{
		checkpointGet = PlayerPrefs.GetInt("CheckPointGet") == 1;
	}

	public void OnTriggerEnter2D(Collider2D t)
	{
		if (t.gameObject.tag == "Player") {
			checkpointGet = true;
			PlayerPrefs.SetInt("CheckPointGet", 1);
		}
	}
}
