/*
 * Counts down once per second, shows the value every frame, loads GameOver at zero, and pauses by
 * zeroing time scale.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Count : MonoBehaviour {

	public int timeleft = 60;

	public Text left;

	public bool paused = false;

	
	void Start ()
    {
		StartCoroutine ("LooseTime");

		Time.timeScale = 1;

		paused = false;
	}

	void GameOver()
    {
		Application.LoadLevel ("GameOver");
	}

	void Update()
    {
		left.text = "" + timeleft;

	}

	IEnumerator LooseTime ()
    {

		while (true) {

			// WaitForSeconds uses scaled time, so the countdown halts while timeScale is zero.
			yield return new WaitForSeconds (1);

			timeleft--;

			if (timeleft == 0) {

				GameOver ();

				Time.timeScale = 0;
			}


		}

	}

	public void Paused()
    {

		paused = !paused;

		if (paused == true) {

			Time.timeScale = 0;

		} else if (paused == false) {

			Time.timeScale = 1;
		}



	}
}
