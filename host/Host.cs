// The host does Unity's part: it builds the scenes and plays frames from input lines, printing the state.
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	static Host() {
		Engine.scenes["Menu"] = () => Obj("UI", 0, new Functions(), new Toggle(), new Admob());
		// Effect, knife and enemy are built first and then dropped from Engine.objects by the
		// Clear below, so they never update or collide and serve only as originals for
		// Instantiate, whose copies are named knife(Clone), enemy(Clone) and so on.
		Engine.scenes["Main"] = () => {
			ParticleSystem effect = new();
			Obj("effect", 0, effect);
			GameObject knife = Obj("knife", 0, new Bullet(), new Rigidbody2D(), new Collider2D());
			GameObject enemy = Obj("enemy", 0, new Enemy { DestructionEffect = effect }, new Rigidbody2D(), new Collider2D());
			Engine.objects.Clear();
			AudioSource audio = new();
			Obj("Player", -4, new Triangle { bullet = knife, target = Obj("Target", 0).transform, audi = audio }, audio, new Collider2D());
			Obj("Camera", 0, new Camera());
			Obj("Spawner", 6, new Spawn { enemy = enemy }, new Renderer { bounds = new Bounds { size = new Vector3(8, 1, 0) } }, new Spawncs { enemy = new[] { enemy }, min = 0.1f, max = 0.3f });
			// One Text is shared by the Time object and Count.left, so what Count writes there is
			// what the state line prints as Time.
			Text time = new();
			Obj("Score", 0, new Text());
			Obj("Knifeleft", 0, new Text());
			Obj("Time", 0, time, new Count { left = time });
			Obj("UI", 0, new Functions(), new Pause { pausedpanel = Obj("PausePanel", 0), pausedbtn = Obj("PauseButton", 0) });
		};
		Engine.scenes["GameOver"] = () => {
			Text score = new();
			Obj("FinalScoreText", 0, score);
			Obj("UI", 0, new FinalScore { FinalScoreText = score }, new Functions());
		};
	}

	/// <summary>
	/// The constructor has already put the Transform at index 0 and registered the object in
	/// Engine.objects, so the parts go after it and each is pointed back at its owner.
	/// </summary>
	static GameObject Obj(string name, float y, params Component[] parts) {
		GameObject o = new(name);
		o.transform.position.y = y;
		o.components.AddRange(parts);
		o.components.ForEach(c => c.gameObject = o);
		return o;
	}

	public static void Main() {
		Console.WriteLine(Load("Menu"));
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Console.WriteLine(Run(line));
	}

	public static string Load(string scene) {
		Engine.Load(scene);
		// Ceiling(0.01 × 64) is one frame, which is enough to call Start on the new scene's
		// scripts before the state is printed.
		return Run("wait 0.01");
	}

	public static string Run(string line) {
		string[] w = line.Split(' ');
		int frames = 1;
		try {
			// For example, wait 1.1 gives Ceiling(70.4) = 71 frames, while click, key and press
			// keep the single frame.
			if (w[0] == "wait") frames = (int)Math.Ceiling(float.Parse(w[1]) / Engine.frame);
			else if (w[0] == "click") {
				Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
				Input.mouseDown = true;
			} else if (w[0] == "key") Input.key = Enum.Parse<KeyCode>(w[1]);
			else Engine.Call(GameObject.Find(w[1]).components.First(c => w[0] == "press" && c.GetType().GetMethod(w[2]) != null), w[2]);
		} catch {
			// An unknown line runs no frame.
			return "unknown: " + line;
		}
		for (int i = 0; i < frames; i++) Engine.Frame();
		var live = Engine.objects.FindAll(o => o.activeSelf);
		string state = Application.loadedLevelName + " timeScale=" + Time.timeScale + " volume=" + AudioListener.volume;
		foreach (Text t in live.SelectMany(o => o.components.OfType<Text>())) state += " " + t.gameObject.name + "=\"" + t.text + "\"";
		state += " panel=" + live.Any(o => o.name == "PausePanel") + " banner=" + (BannerView.loaded != null);
		foreach (GameObject o in live.Where(o => o.name == "Player")) state += $" player=({o.transform.position.x:0.##},{o.transform.position.y:0.##})";
		// Only clones are counted, so the hidden originals of the Main scene are left out.
		return state + " knives=" + live.Count(o => o.name == "knife(Clone)") + " enemies=" + live.Count(o => o.name == "enemy(Clone)");
	}
}
