/*
 * Turns its object into a kill zone. Non-static objects with a Rigidbody2D that are not tagged
 * Companion or Enemy get a sound, then sink slowly, fade, shrink and are destroyed. An object
 * named "Void Particles Bottom LP1" also destroys Enemy-tagged objects at once.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class DeathScript : MonoBehaviour
{
	public GameObject destroyAudio;

	public virtual void Start()
	{
		// Objects other than "LP1 Enemy" must have a BoxCollider2D. It is made a trigger so that
		// OnTriggerEnter2D fires.
		if (gameObject.name != "LP1 Enemy")
		{
			gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
		}
	}

	public virtual void OnTriggerEnter2D(Collider2D c)
	{
		if (c.gameObject.isStatic == false)
		{
			if (c.gameObject.GetComponent<Rigidbody2D>() != null)
			{
				if (c.gameObject.tag != "Companion" && c.gameObject.tag != "Enemy")
				{
					StartCoroutine(ItemDeath(c.gameObject));
				}
			}
		}
		if (gameObject.name == "Void Particles Bottom LP1")
		{
			if (c.gameObject.tag == "Enemy")
			{
				Destroy(c.gameObject);
			}
		}
	}

	public virtual IEnumerator LowerAudioVolume(GameObject g)
	{
		// From 1.0 the volume reaches 0 in about 20 steps of 0.05. AudioSource clamps volume at 0,
		// so the exact equality test is met.
		while (g.GetComponent<AudioSource>().volume != 0)
		{
			g.GetComponent<AudioSource>().volume = g.GetComponent<AudioSource>().volume - 0.05f;
			yield return new WaitForSeconds(0.01f);
		}
	}

	public virtual IEnumerator ItemDeath(GameObject g)
	{
		SpriteRenderer sprite = null;
		Instantiate(destroyAudio);
		if (g.GetComponent<SpriteRenderer>())
		{
			sprite = g.GetComponent<SpriteRenderer>();
		}
		else
		{
			sprite = g.GetComponentInChildren<SpriteRenderer>();
		}
		// With gravity off, the y velocity is fixed at -0.3 and x is kept, so the item sinks
		// slowly.
		g.GetComponent<Rigidbody2D>().gravityScale = 0;
		g.GetComponent<Rigidbody2D>().velocity = new Vector2(g.GetComponent<Rigidbody2D>().velocity.x, -0.3f);
		if (g.GetComponent<AudioSource>())
		{
			StartCoroutine(LowerAudioVolume(g));
		}
		if (g.GetComponent<bs>())
		{
			Destroy(g.GetComponent<bs>());
		}
		// Fifty steps of 0.02 take alpha from 1 to 0 and shrink each collider by 0.5 in all. Unity
		// treats a missing or destroyed sprite as false, which ends the loop early.
		for (int i = 0; i < 50; i++)
		{
			if (sprite == false)
			{
				break;
			}
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a - 0.02f);
			if (g.GetComponent<BoxCollider2D>())
			{
				g.GetComponent<BoxCollider2D>().size = new Vector2(g.GetComponent<BoxCollider2D>().size.x - 0.01f, g.GetComponent<BoxCollider2D>().size.y - 0.01f);
			}
			if (g.GetComponent<CircleCollider2D>())
			{
				g.GetComponent<CircleCollider2D>().radius = g.GetComponent<CircleCollider2D>().radius - 0.01f;
			}
			yield return new WaitForSeconds(0.01f);
		}
		Destroy(g);
	}
}
