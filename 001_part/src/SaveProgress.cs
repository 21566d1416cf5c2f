using UnityEngine;
using System;

[Serializable]
public class SaveProgress : MonoBehaviour
{
	public virtual void Start () 
	{
		// The parent, not this object, is kept, since Unity only preserves root objects; a null
		// parent throws.
		DontDestroyOnLoad(transform.parent.gameObject); // keeps save object
	}
	
	public virtual void Main () 
	{
	}
}
