/*
 * Destroys the active scene object named "This is not Steam" when QuitSteam runs.
 */
using UnityEngine;
using System;

[Serializable]
public class SteamScriptConverter : MonoBehaviour
{
	public virtual void QuitSteam()
	{			
		Destroy(GameObject.Find("This is not Steam"));			
	}
	
	public virtual void Main () 
	{
	}
}
