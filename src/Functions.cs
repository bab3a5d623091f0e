/*
 * Button handlers: starting play resets the shared enemy score before loading "Main", while the
 * others load "Menu" or quit.
 */
using System;
using UnityEngine;

[Serializable]
public class Functions : MonoBehaviour {
    public int score;

	public virtual void loadPlay() {
		Enemy.score = 0;
		Application.LoadLevel("Main");
	}

	public virtual void loadMenu() {
		Application.LoadLevel("Menu");
	}

	public virtual void quit() {
		Application.Quit();
	}
}
