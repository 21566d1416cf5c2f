/*
 * The first time the player enters this trigger, a coroutine slowly raises the red channel of the
 * "Metaball Camera" background. The changed flag stops later entries from starting a second
 * coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BackgroundColorChanger : MonoBehaviour
{
	public Camera metaballCamera;
	public bool changed;
	
	public BackgroundColorChanger ()
	{
	}
	
	public void Start ()
	{
		metaballCamera = GameObject.Find("Metaball Camera").GetComponent<Camera>();
	}

	public void OnTriggerEnter2D (Collider2D t)
	{
		if (t.gameObject.tag == "Player" && !changed) {
			changed = true;
			StartCoroutine(ChangeBackground());
		}
	}

	public IEnumerator ChangeBackground ()
	{
		int i = 0;
		// 300 steps of 0.001 add 0.3 to red in total, with each step separated by
		// WaitForSeconds(0.01f).
		while (i < 300) {
			Color backgroundColor = metaballCamera.backgroundColor;
			backgroundColor.r = (metaballCamera.backgroundColor.r + 0.001f);
			metaballCamera.backgroundColor = backgroundColor;
			yield return new WaitForSeconds(0.01f);
			i++;
		}
	}
}
