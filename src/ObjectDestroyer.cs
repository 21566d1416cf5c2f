/*
 * Destroys whatever collides with this object unless this object is tagged Player; dynamicOnly
 * spares static objects.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectDestroyer : MonoBehaviour
{
	public bool dynamicOnly;
	public virtual void OnCollisionEnter2D(Collision2D c)
	{
		if (gameObject.tag != "Player")
		{
			if (dynamicOnly)
			{
				if (!(c.gameObject.isStatic))
				{
					Destroy(c.gameObject);
				}
			}
			else
			{
				Destroy(c.gameObject);
			}
		}
	}
}
