/*
 * Sends a projectile upward at a set speed with a random starting rotation, spins it a little
 * every frame, and quits the application when Escape is held.
 */
using System;
using UnityEngine;

[Serializable]
public class Bullet : MonoBehaviour {
	public int speed = 6;

	public virtual void Start() {
		Rigidbody2D rbody = (Rigidbody2D)GetComponent("Rigidbody2D");
		Vector2 velocity = rbody.velocity;
		velocity.y = speed;
		rbody.velocity = velocity;
		transform.rotation = UnityEngine.Random.rotationUniform;
	}

	public virtual void Update() {
		transform.Rotate(0, 100 * Time.deltaTime, 0);
		if (Input.GetKey(KeyCode.Escape)) {
			Application.Quit();
		}

	}
}
