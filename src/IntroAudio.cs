/*
 * Plays the object's AudioSource once when it starts.
 */
using UnityEngine;

[System.Serializable]
public class IntroAudio : MonoBehaviour
{
	public IntroAudio ()
	{
	}
	
	public void Start ()
	{
		gameObject.GetComponent<AudioSource>().Play();
	}
}
