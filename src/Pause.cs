/*
 * Swaps between a pause panel and a pause button, freezing time with timeScale 0 and restoring it
 * with 1.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public GameObject pausedbtn;

	public GameObject pausedpanel;

	// Use this for initialization
	void Start () {

		Resume ();


	}

	public void Paused () {

		pausedpanel.SetActive (true);

		pausedbtn.SetActive (false);

		Time.timeScale = 0;


	}


	public void Resume () {

		pausedpanel.SetActive (false);

		pausedbtn.SetActive (true);

		Time.timeScale = 1;


	}


}
