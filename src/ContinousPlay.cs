/*
 * Starts the object's AudioSource on start and calls Play again in any frame where it is no longer
 * playing, so playback resumes whenever a clip ends.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ContinousPlay : MonoBehaviour
{
	public AudioSource a;
	public Slider mainVolumeSelector;
	
	public ContinousPlay ()
	{
	}
	
	public void Start ()
	{
		a = gameObject.GetComponent<AudioSource>();
		a.Play();
	}
	
	//Continous play
	public void Update ()
	{
		if (!a.isPlaying) {
			a.Play();
		}
	}
}
