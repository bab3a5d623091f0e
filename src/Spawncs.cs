/*
 * Repeatedly spawns random enemy prefabs here and loads GameOver after 150 spawns.
 */
using UnityEngine;

public class Spawncs : MonoBehaviour
{

	public GameObject[] enemy;
	public float min;
	public float max;
	static int enemies;
	void Start()
	{
		enemies = 0;
		// Delay and interval are each drawn once, so spacing stays fixed afterwards.
		InvokeRepeating ("Enemy", Random.Range (min, max), Random.Range (min, max));
	}

	void Enemy()
	{
		Instantiate (enemy [Random.Range (0, enemy.Length)], transform.position, transform.rotation);
		enemies++;
	}

	void Update()
	{
		if (enemies >= 150) 
		{
			CancelInvoke ("Enemy");
			Application.LoadLevel ("GameOver");
		}
		
	}

}
