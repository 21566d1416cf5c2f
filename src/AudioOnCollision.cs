/*
 * Plays the object's AudioSource when a 2D collision begins, for any collider or, when
 * collisionNeedsToBePlayer is set, only for objects tagged "Player".
 */
using UnityEngine;

[System.Serializable]
public class AudioOnCollision : MonoBehaviour
{
	public bool collisionNeedsToBePlayer;
	public AudioOnCollision ()
	{
	}
	

	public void OnCollisionEnter2D (Collision2D c)
	{
		if (collisionNeedsToBePlayer) {
			if (c.gameObject.tag == "Player") {
				gameObject.GetComponent<AudioSource>().Play();
			}
		}
		else {
			gameObject.GetComponent<AudioSource>().Play();
		}
	}
}
