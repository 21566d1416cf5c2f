/*
 * Spawns copies of a prefab on a timer, with a visual and audio warning first. Start schedules
 * SpawnParticles at warmupTime and Spawn one second later, and both repeat every interval, so each
 * spawn comes one second after its buildup effect. Both methods check allowSpawns on every call,
 * so clearing it pauses spawning without cancelling the schedule. Objects and effects appear at
 * the spawner's position or at customPosition.
 */
using System;
using UnityEngine;

[Serializable]
public class Spawner : MonoBehaviour
{
	public GameObject @object;
	public GameObject buildupParticles;
	public GameObject spawnParticles;
	public AudioClip buildUpAudio;
	public AudioClip spawnAudio;
	public bool allowSpawns;
	public float amount;
	public float warmupTime;
	public float interval;
	public bool useCustomPosition;
	public Vector3 customPosition;
	public bool useSpawnerRotation;
	public bool playAudio;

	public void Start () {
		if (@object == null) Debug.LogError ("Object to spawn not specified.");
		if (buildupParticles == null) Debug.LogError ("Buildup Particles not specified.");
		if (spawnParticles == null) Debug.LogError ("Spawn Particles not specified.");
		InvokeRepeating ("SpawnParticles", warmupTime, interval);
		// The += also writes the extra second back into warmupTime.
		InvokeRepeating ("Spawn", warmupTime += 1, interval);
	}
	public void Spawn () {
		if (!allowSpawns) return;
		// Runs amount times for whole values: amount 3 gives i = 2, 1, 0, and amount 0 spawns
		// nothing.
		for (float i = amount - 1; i > -1; i--) {
			if (useCustomPosition == false) {
				if (useSpawnerRotation == true) {
					Instantiate (@object, transform.position, GetComponent<Transform> ().localRotation);
				} else {
					Instantiate (@object, transform.position, Quaternion.identity);
				}
			} else {
				if (useSpawnerRotation == true) {
					Instantiate (@object, customPosition, GetComponent<Transform> ().localRotation);
				} else {
					Instantiate (@object, customPosition, Quaternion.identity);
				}
			}
		}
		if (useCustomPosition == false) {
			Instantiate (spawnParticles, transform.position, Quaternion.identity);
		} else {
            Instantiate(spawnParticles, customPosition, Quaternion.identity);
		}
		if (playAudio == true) {
            // Buildup and spawn sounds share one AudioSource, so stopping it before the clip is
            // swapped cuts off whichever sound is playing.
            GetComponent<AudioSource>().Stop();
			GetComponent<AudioSource>().clip = spawnAudio;
			GetComponent<AudioSource>().Play();
		}

	}
	public void SpawnParticles () {
		if (!allowSpawns) return;
		if (playAudio == true) {
            GetComponent<AudioSource>().Stop();
			GetComponent<AudioSource>().clip = buildUpAudio;
			GetComponent<AudioSource>().Play();
		}
		if (useCustomPosition == false) {
			Instantiate (buildupParticles, transform.position, Quaternion.identity);
		} else {
            Instantiate(buildupParticles, customPosition, Quaternion.identity);
		}
	}
	public Spawner () {
		allowSpawns = true;
		amount = 1;
		interval = 5;
		playAudio = true;
	}
}
