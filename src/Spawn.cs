/*
 * Spawns a copy of the enemy prefab at a random x across this object's rendered width, at its own
 * height, on a repeating timer.
 */
using System;
using UnityEngine;

[Serializable]
public class Spawn : MonoBehaviour {
	public GameObject enemy;
	public float spawnTime = 2;

	public virtual void Start() {
		// The interval is read only once here, so later changes to spawnTime don't change the
		// rate.
		InvokeRepeating("addEnemy", 0, spawnTime);
	}

	public virtual void addEnemy() {
		Renderer renderer = (Renderer)GetComponent("Renderer");
		float minX = transform.position.x - renderer.bounds.size.x / 2;
		float maxX = transform.position.x + renderer.bounds.size.x / 2;
		float poz = UnityEngine.Random.Range(minX, maxX);
		Vector2 pozycja = new Vector2(poz, transform.position.y);
		Instantiate(enemy, pozycja, Quaternion.identity);
	}
}
