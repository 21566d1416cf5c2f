using UnityEngine;
using System.Collections;

/// <summary>
/// The companion in the companion levels; LP1Enemy takes time from it.
/// </summary>
[System.Serializable]
public class RealCompanion : MonoBehaviour
{
	public float timeLeft;

	public IEnumerator DecreaseTime(int amount)
	{
		timeLeft -= amount;
		yield break;
	}
}
