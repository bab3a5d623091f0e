/*
 * Shows the FinalScore preference on start, or 0 when none is stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalScore : MonoBehaviour {

	int score;
	public Text FinalScoreText;

	void Start () {

		FinalScoreText.text = PlayerPrefs.GetInt ("FinalScore").ToString ();
	
	}

}
