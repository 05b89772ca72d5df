/*
 * Spawns one random enemy behind the attached object after a random delay, then waits until an
 * enemy sets spawnEnemy again; respawnTime holds an absolute Time.time deadline.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemySpawn : MonoBehaviour {
	public List<Transform> enemies;

	public float minRespawnTime;
	public float maxRespawnTime;
	private float respawnTime;

	private Transform player;
	public float distanceFromPlayer = 10f;

	public bool spawnEnemy = true;

	void Start () {
		player = transform;
		respawnTime = Random.Range (minRespawnTime, maxRespawnTime);
	}
	
	void Update () {
		if (spawnEnemy && respawnTime < Time.time) {
			Instantiate (enemies [UnityEngine.Random.Range (0, enemies.Count)], player.position + -player.forward * distanceFromPlayer, Quaternion.identity);
			respawnTime += Random.Range (minRespawnTime, maxRespawnTime);
			spawnEnemy = false;

			if (GetComponent<AudioSource> () && GetComponent<AudioSource>().clip) {
				GetComponent<AudioSource> ().Play();
			}
		} else if (!spawnEnemy && respawnTime < Time.time) {
			// While no spawn is wanted, a passed deadline is pushed to a new random delay from
			// now, so a later request still waits until then.
			respawnTime = Random.Range (minRespawnTime, maxRespawnTime) + Time.time;
		}
	}
}
