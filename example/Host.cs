// The example: plays the engine's part. It builds the scenes of shared/scenes.md, reads commands
// from standard input (tap NAME, move NAME, wait SECONDS), runs the steps and prints the state.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host {

	public static void Main () {
		// Engine.Load calls builder to fill the scene, so the builder has to be set before the
		// first Load.
		Engine.builder = Build;
		Engine.Load ("main");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine (Do (line));
		}
	}

	// Runs one command and gives the line to print.
	public static string Do (string line) {
		// Words are split on single spaces, so doubled spaces give empty words and a word count
		// other than two, which ends as unknown command.
		string[] w = line.Trim ().Split (' ');
		float seconds;
		if (w.Length != 2) {
			return "unknown command: " + line;
		} else if (w[0] == "wait" && float.TryParse (w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			// A wait whose seconds don't parse fails this test and then the tap/move test too, so
			// it also ends as unknown command.
			Run (seconds);
		} else if (w[0] == "tap" || w[0] == "move") {
			GameObject o = GameObject.Find (w[1]);
			if (!o) {
				return "unknown name: " + w[1];
			}
			// p is the world point of screen pixel (0,0); at 100 pixels a world unit, the object's
			// screen pixel is its offset from p times 100. With the stub camera p is (-4,-2.4), so
			// an object at (2,0) puts the pointer at (600,240).
			Vector3 p = Camera.main.ScreenToWorldPoint (new Vector3 ());
			Input.mousePosition = new Vector3 ((o.transform.position.x - p.x) * 100f, (o.transform.position.y - p.y) * 100f, 0f);
			if (w[0] == "tap") {
				// The button is down for exactly one Step, so GetMouseButtonDown is true in one
				// frame only.
				Input.buttonDown = true;
				Engine.Step ();
				Input.buttonDown = false;
			}
			// Then runs 0.5 s (25 steps of 0.02 s) after a tap and 1 s (50 steps) after a move; a
			// move never presses, and the pointer stays where it was set.
			Run (w[0] == "tap" ? 0.5f : 1f);
		} else {
			return "unknown command: " + line;
		}
		// The printed state is the level, the names of the shown objects in scene order, and the
		// five saved picks.
		return Engine.level + ": " + string.Join (" ", Engine.scene.Where (o => o.renderer.enabled).Select (o => o.name))
			+ " | " + string.Join (" ", new[] { "puppy", "Cap", "Optic", "Ribbon", "Toy" }.Select (k => k + "=" + PlayerPrefs.GetString (k)));
	}

	public static void Run (float seconds) {
		// Steps the engine seconds / deltaTime times, rounded: wait 1 is 50 steps and wait 0.1 is
		// 5.
		for (int i = 0; i < Math.Round (seconds / Time.deltaTime); i++) {
			Engine.Step ();
		}
	}

	// The scene builder: every object that src/ looks up, as shared/scenes.md lists them.
	public static void Build (string scene) {
		// A scene name missing from this switch adds nothing, so the scene stays empty.
		switch (scene) {
		case "main":
			// Scripts take their sounds by order from GetComponents, so the first sound added here
			// is the script's sounds[0].
			Add ("controller", 0f, 0f, false, false, 0f, new MainScreen (), new InterstitialAdMob (), Sound ("next"));
			Add ("btnPlay", 0f, -1f, true, true);
			Add ("play-pressed", 0f, -1f, false, false);
			break;
		case "puppySelection":
			Add ("controller", 0f, 0f, false, false, 0f, new PuppySelection (), Sound ("next"), Sound ("back"), Sound ("selection"));
			Add ("btnPuppy1", -2f, 0f, true, true);
			Add ("btnPuppy2", 2f, 0f, true, true);
			Add ("btnPre", -3.4f, -1.9f, true, true);
			Add ("tickPuppy1", -2f, 1f, false, false);
			Add ("tickPuppy2", 2f, 1f, false, false);
			// btnNext starts hidden here with its box turned off, so a tap on it finds nothing.
			Next ().collider2D.enabled = false;
			break;
		case "puppyWash":
			// Made, not added: sponge, shower, drop and bubble are prefabs held only by their
			// owners, and they enter the scene when a script instantiates them as NAME(Clone).
			GameObject sponge = Make ("sponge", 0f, 0f, true, true, 0.3f, new Spong ());
			GameObject shower = Make ("shower", 0f, 0f, true, true, 0.3f, new Shower { drop = Make ("droper", 0f, 0f, true, true, 0.05f, new Drop ()) });
			Add ("controller", 0f, 0f, false, false, 0f, new Washroom { controls = new[] { sponge, shower } }, Sound ("next"));
			Puppies (true, new Patient ());
			Add ("eye-lid1", 0f, 0.5f, false, false);
			Add ("eye-lid2", 0f, 0.5f, false, false);
			Add ("shampoo", -3f, 1.6f, true, true, 0.3f, new Shampoo { bubble = Make ("bubble", 0f, 0f, true, false, 0.1f) });
			Add ("shampoo-pos", 0f, 1.6f, true, true, 0.3f);
			Add ("drop_pos", 0f, 1.6f, false, false, 0f);
			Add ("btnSpongAnim", -3f, 0f, false, true, 0.3f);
			for (int j = 1; j < 11; j++) {
				// Ten hidden foam frames of size 1; only Jhag-1 has a box, so it alone can be hit
				// or touched.
				Add ("Jhag-" + j, 0f, 0f, false, j == 1, 1f);
			}
			Add ("showerAnim", -3f, -1.2f, false, true, 0.3f);
			for (int j = 1; j < 20; j++) {
				// Nineteen hidden markers in a row at y 0.5, x from -0.72 (j 1) through 0 (j 10)
				// to 0.72 (j 19).
				Add ("drop-pos" + j, (j - 10) * 0.08f, 0.5f, false, false, 0f);
			}
			Next ();
			break;
		case "puppyDrayer":
			GameObject dryer = Make ("drayer", 0f, 0f, true, true, 0.4f, new Drayer ());
			// Instantiate copies the tag, so drayer(Clone) keeps it.
			dryer.tag = "drayer";
			GameObject pos = Add ("drayer_pos", -3f, -1f, false, false);
			Add ("controller", 0f, 0f, false, false, 0f, new Drayerroom { controls = new[] { dryer }, firework = Firework (), drayer_pos = pos }, Sound ("next"));
			Puppies (true);
			Add ("Puppy", 0f, 0f, false, true, 1f);
			Add ("btnDrayer", -3f, 1.2f, true, true);
			Add ("drayerAnim", -3f, -1f, true, false);
			Next ();
			break;
		case "puppyCap":
			Room (new Caproom (), "cap");
			break;
		case "puppyOptic":
			Room (new Opticroom (), "cap", "optic");
			break;
		case "puppyRibbon":
			Room (new Ribbonroom (), "cap", "optic", "ribbon");
			break;
		case "puppyToy":
			Room (new Toyroom (), "cap", "optic", "ribbon", "toy");
			break;
		case "gameOver":
			Add ("controller", 0f, 0f, false, false, 0f, new Gameover { firework = Firework () }, Sound ("back"));
			Puppies (false);
			Items ("cap", "optic", "ribbon", "toy");
			Add ("btnHome", -3.4f, -1.9f, true, true);
			Add ("btnRestart", 3.4f, -1.9f, true, true);
			break;
		}
	}

	// A dressing room: six tappable items, each with its message, and what the puppy wears.
	static void Room (MonoBehaviour controller, params string[] kinds) {
		Add ("controller", 0f, 0f, false, false, 0f, controller, Sound ("next"));
		Puppies (true);
		for (int j = 1; j < 7; j++) {
			// Items 1 to 3 on the left and 4 to 6 on the right, each column at y 1.5, 0.5 and
			// -0.5; item5 is at (3.4, 0.5).
			Add ("item" + j, j < 4 ? -3.4f : 3.4f, 1.5f - (j - 1) % 3, true, true);
		}
		Items ("message");
		Items (kinds);
		Next ();
	}

	// Items 1 … 6 of each kind, hidden.
	static void Items (params string[] kinds) {
		foreach (string kind in kinds) {
			for (int j = 1; j < 7; j++) {
				Add (kind + j, 0f, 1f, false, false);
			}
		}
	}

	static void Puppies (bool first, params Component[] parts) {
		// Only puppy1a can start shown and only it gets the extra scripts; the other three start
		// hidden.
		Add ("puppy1a", 0f, 0f, first, false, 1f, parts);
		foreach (string name in new[] { "puppy1b", "puppy2a", "puppy2b" }) {
			Add (name, 0f, 0f, false, false, 1f);
		}
	}

	static GameObject Next () {
		return Add ("btnNext", 3.4f, -1.9f, false, true);
	}

	static GameObject Firework () {
		return Make ("firework", 0f, 0f, true, false, 0.2f, new Firework ());
	}

	static AudioSource Sound (string clip) {
		return new AudioSource { clip = clip };
	}

	// A prefab: kept out of the scene until Instantiate copies it in.
	static GameObject Make (string name, float x, float y, bool shown, bool box, float size, params Component[] parts) {
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, 0f);
		o.renderer.enabled = shown;
		o.renderer.bounds.extents = new Vector3 (size, size, 0f);
		if (box) {
			// The Collider2D is the box that taps and touches are tested against.
			o.AddComponent (new Collider2D ());
		}
		foreach (Component c in parts) {
			o.AddComponent (c);
		}
		return o;
	}

	// A scene object, half as wide and as high as size; a marker is hidden with no box.
	static GameObject Add (string name, float x, float y, bool shown, bool box, float size = 0.4f, params Component[] parts) {
		// Scene order matters: the raycast picks the last added object whose box holds the point,
		// so later objects cover earlier ones.
		GameObject o = Make (name, x, y, shown, box, size, parts);
		Engine.scene.Add (o);
		return o;
	}
}
