using UnityEngine;

/// <summary>
/// Marker on items; DeathScript removes it before an item sinks.
/// </summary>
[System.Serializable]
public class bs : MonoBehaviour
{
}
