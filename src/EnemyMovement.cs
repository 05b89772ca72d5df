/*
 * Turns an enemy toward the player each frame, moves it forward, and once it is farther than
 * distanceToEscape tells the player's EnemySpawn to spawn again and destroys itself.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour {
	public Transform player;

	public float distanceToCapture;
	public float distanceToEscape;

	public float movementSpeed;
	private float rotationSpeed = 20f;

	void Start () {
		if (player == null) {
			player = GameObject.FindGameObjectWithTag ("Player").transform;
		}
		transform.LookAt (player.transform);
	}

	void Update () {
		// The Slerp factor is rotationSpeed times frame time; at 60 fps, 20 × 0.0167 ≈ 0.33 closes
		// about a third of the remaining turn each frame.
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (player.position - transform.position), rotationSpeed * Time.deltaTime);

		transform.Translate (Vector3.forward * movementSpeed * Time.deltaTime);

		float space = Vector3.Distance (transform.position, player.transform.position);
		if (space > distanceToEscape) {
			EnemySpawn enemySpawn = player.GetComponent ("EnemySpawn") as EnemySpawn;
			enemySpawn.spawnEnemy = true;
			Destroy (gameObject, 0.2f); 
		} else if (space < distanceToCapture) {
		}
	}
}
