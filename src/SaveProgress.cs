using UnityEngine;
using System;

[Serializable]
public class SaveProgress : MonoBehaviour
{
	// Progress saved as JSON in savedata.sav: levels finished in the worlds, the companion pack
	// and the reset pack.
	public int levelUnlock;
	public int levelUnlockCompanion;
	public int levelUnlockReset;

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
