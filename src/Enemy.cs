/*
 * Moves an enemy down with a random spin and keeps the "Score" text in sync with a counter shared
 * by all enemies. When a knife hits it, it plays a one-shot particle effect, destroys the enemy
 * and the knife, raises the score and saves it as "FinalScore".
 */
using System;
using UnityEngine;
using UnityEngine.UI; //do textow


[Serializable]
public class Enemy : MonoBehaviour {
	/// <summary>
	/// A negative value, so the velocity set in Start sends the enemy down the screen.
	/// </summary>
	public int speed = -3;
	[NonSerialized]
	static public int score;
	
	public GameObject scoreText;

	public ParticleSystem DestructionEffect;

	public virtual void Start() {
		Rigidbody2D rbody = (Rigidbody2D)GetComponent("Rigidbody2D");
		Vector2 velocity = rbody.velocity;
		velocity.y = speed;
		rbody.velocity = velocity;
		rbody.angularVelocity = UnityEngine.Random.Range(-100, 100);
		scoreText = GameObject.Find("Score");
		scoreText.GetComponent<Text>().text = "" + score;
	}

	public virtual void Update() {
		scoreText.GetComponent<Text>().text = "Score: " + score;
		if (Input.GetKey(KeyCode.Escape)) {
			Application.Quit();
		}
	}

	public virtual void OnTriggerEnter2D(Collider2D obj) {
		string hitName = obj.gameObject.name;
		// Unity names instantiated copies with a "(Clone)" suffix, so only spawned knives match
		// here.
		if (hitName == "knife(Clone)") {
			ParticleSystem destroyFX = Instantiate(DestructionEffect) as ParticleSystem;
			destroyFX.transform.position = transform.position;
			destroyFX.loop = false;
			destroyFX.Play();
			
			// The effect outlives the enemy and is removed once its duration has passed.
			Destroy(destroyFX.gameObject, destroyFX.duration);
			Destroy(gameObject);
			Destroy(obj.gameObject);
			// The score is static, so it is shared by every enemy; loadPlay resets it for a new game.
			score++;
			scoreText.GetComponent<Text>().text = "Score: " + score;
			PlayerPrefs.SetInt("FinalScore", score);
		}
	}
}
