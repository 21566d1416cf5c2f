/*
 * Removes its object at start when running on a mobile platform.
 */
using UnityEngine;

[System.Serializable]
public class DestroyOnMobile : MonoBehaviour
{
	public virtual void Start()
	{
		if (Application.isMobilePlatform)
		{
			Destroy(gameObject);
		}
	}
}
