/*
 * Restores the saved music volume on start and flips the global audio between silent and full,
 * saving the choice.
 */
using UnityEngine;

public class Toggle : MonoBehaviour {

	public bool isMute;
	public float volume;

	// Use this for initialization
	void Start () {

		// Defaults to 1 when nothing is saved.
		volume = PlayerPrefs.GetFloat ("music", 1);
		isMute = volume == 0;
		AudioListener.volume = volume;
	}

	public void MuteToggle()
    {

		isMute = !isMute;

		if (isMute == true)
        {

			AudioListener.volume = 0;
			PlayerPrefs.SetFloat ("music", 0);

		} else

        {

			AudioListener.volume = 1;
			PlayerPrefs.SetFloat ("music", 1);
		

		}
	
	}
}
