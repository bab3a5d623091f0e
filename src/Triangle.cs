using System;
using UnityEngine;
using UnityEngine.UI; //do textow

[Serializable]
public class Triangle : MonoBehaviour {
	public GameObject bullet;
	public int bulletsLeft = 50; //liczba pozostałych noży
	public GameObject remainknife; //text
	public Transform target;
	public float speed = 6F;
	public Vector2 targetPos;
	public AudioSource audi;

	public virtual void Start() {
		targetPos = transform.position;
		remainknife = GameObject.Find("Knifeleft");
		remainknife.GetComponent<Text>().text = "" + bulletsLeft;
	}

	public virtual void Update() {
		if (Input.GetMouseButtonDown(0)) {
			targetPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			target.position = targetPos;
			Instantiate(bullet, transform.position, Quaternion.identity); //generujemy nowy nóż
			audi.Play();
			// Each click throws a knife before the count is checked, so the last knife is always
			// thrown.
			bulletsLeft = bulletsLeft - 1;
			// The count can never go below zero here, because the scene changes as soon as it
			// reaches zero.
			if (bulletsLeft < 0) { //jeśli niw wystrzelono noża ale liczba się zmniejszyła, przywróć tą liczbę do zera
				bulletsLeft = 0;
				remainknife.GetComponent<Text>().text = "Knife Left: " + bulletsLeft;
			}

			// With the default of 50, the fiftieth click loads the game-over screen.
			if (bulletsLeft == 0) { //jeżeli nie zostało żadne nóż (liczba wystrzelon noży)
				Application.LoadLevel("GameOver"); //pokaż kończący ekran
			}

		}

		// Moves at most speed times frame time toward the clicked point, never overshooting it.
		if (transform.position != (Vector3)targetPos) {
			transform.position = Vector2.MoveTowards(transform.position, targetPos, speed * Time.deltaTime);
		}

		remainknife.GetComponent<Text>().text = "Knives Left: " + bulletsLeft; //wyświetlaj liczbę pozostałych noży

		if (Input.GetKey(KeyCode.Escape)) {
			Application.Quit();
		}

	}
}
