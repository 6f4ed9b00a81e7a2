// The start: does the engine's part that Unity would. It builds each scene that the scripts load by
// name, with just the objects and inspector values they read, starts at "Main Menu" and reads
// commands from standard input: "tap NAME", "wait SECONDS", "show".
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Example {
	public static void Main () {
		Open ();
		string line;
		// The loop ends at the end of input or once a script calls Application.Quit, which sets
		// Engine.quit; "quit" is printed only in the second case.
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Command (line);
		if (Engine.quit)
			Console.WriteLine ("quit");
	}

	public static void Open () {
		Engine.Open ("Main Menu", Build);
	}

	public static void Command (string line) {
		// Splitting into at most two parts keeps spaces in an object name, so "tap Main Camera"
		// gives word[1] = "Main Camera". A blank line trims to "" and reaches no branch.
		string[] word = line.Trim ().Split (new[] { ' ' }, 2);
		float seconds;
		if (word [0] == "tap" && word.Length == 2) {
			// Find returns the first active object with that name, in creation order, so an
			// inactive button can't be tapped.
			GameObject target = GameObject.Find (word [1]);
			if (target == null)
				Console.WriteLine ("no active object named " + word [1]);
			else
				Engine.Tap (target);
		} else if (word [0] == "wait" && word.Length == 2 && float.TryParse (word [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			// The invariant culture makes "0.5" parse in any locale. A wait whose number fails to
			// parse falls through to "unknown command". Run rounds to whole 0.02 s frames, so
			// "wait 0.3" runs 15 frames.
			Engine.Run (seconds);
		} else if (word [0] == "show") {
			Show ();
		} else if (word [0] != "") {
			Console.WriteLine ("unknown command: " + line);
		}
	}

	static void Show () {
		Console.WriteLine ("scene " + Application.loadedLevelName);
		// Only active objects are listed, in creation order; a prefab that Insect took out of
		// Engine.objects never shows.
		foreach (GameObject g in Engine.objects.Where (g => g.activeInHierarchy)) {
			string line = "  " + g.name + " " + g.transform.position;
			if (g.GetComponent<TextMesh> () != null)
				line += " \"" + g.GetComponent<TextMesh> ().text + "\"";
			if (g.GetComponent<GUIText> () != null)
				line += " \"" + g.GetComponent<GUIText> ().text + "\"";
			if (g.GetComponent<SpriteRenderer> () != null)
				line += " sprite " + g.GetComponent<SpriteRenderer> ().sprite.name;
			Console.WriteLine (line);
		}
		// Sorting by key gives the prefs the same order on every run, whatever order they were set
		// in.
		Console.WriteLine ("prefs " + string.Join (", ", Engine.prefs.OrderBy (p => p.Key).Select (p => p.Key + "=" + p.Value)));
	}

	static void Build (string scene) {
		Console.WriteLine ("-- scene " + scene);
		// Every scene gets this camera first, because Camera.main is where the scripts' tap rays
		// start.
		Make ("Main Camera", 0, 0, -10).AddComponent<Camera> ();
		// The order matters: "Level Selection" also starts with "Level", so it must be tested
		// before StartsWith. Every other "LevelN" name gets the same level scene.
		if (scene == "Main Menu")
			MainMenuScene ();
		else if (scene == "Level Selection")
			LevelSelectionScene ();
		else if (scene == "Game Over")
			GameOverScene ();
		else if (scene.StartsWith ("Level"))
			LevelScene ();
	}

	static void MainMenuScene () {
		GameObject menu = Make ("MainMenu", 0, 0);
		menu.AddComponent<AudioSource> ();
		MainMenu m = menu.AddComponent<MainMenu> ();
		m.adio = new AudioClip { name = "click" };
		m.playButton = Button ("playButton", 0, 2);
		m.moreappsButton = Button ("moreappsButton", -2, -3);
		m.feedbackButton = Button ("feedbackButton", 2, -3);
		Button ("settingsbtn", 2.5f, 5.5f);
		// The panel is in front of the menu; its backdrop is behind its other children.
		m.settings = Make ("settings", 0, 0, -1);
		// Raycast picks the hit with the smallest z, so the buttons at z -1 win over this 8 by 12
		// backdrop at z -0.5 wherever they overlap.
		Button ("Transparent", 0, 0, -0.5f, m.settings, 8, 12);
		// "off" and "on" share one spot and "stering" and "tilt" another; with one of each pair
		// inactive, Find and Raycast see only the other.
		Button ("off", -1, 1, -1, m.settings).SetActive (false);
		Button ("on", -1, 1, -1, m.settings);
		Button ("stering", 1, 1, -1, m.settings);
		Button ("tilt", 1, 1, -1, m.settings).SetActive (false);
	}

	static void LevelSelectionScene () {
		Make ("LevelSelection", 0, 0).AddComponent<LevelSelection> ();
		// This lays out a 3 by 5 grid: x = i % 3 * 2 - 2 gives -2, 0 or 2, and y = 4 - i / 3 * 2
		// gives 4 down to -4. For example, Level8 (i = 7) sits at (0, 0).
		for (int i = 0; i < 15; i++)
			Button ("Level" + (i + 1), i % 3 * 2 - 2, 4 - i / 3 * 2);
	}

	static void LevelScene () {
		GameObject smashObject = Make ("Smash", 0, 0);
		smashObject.AddComponent<AudioSource> ();
		Smash s = smashObject.AddComponent<Smash> ();
		// LevelTests sees this count drop by one for each smashed ant.
		s.totalkill = 10;
		s.Crush = new AudioClip { name = "Crush" };
		s.BeeCrash = new AudioClip { name = "BeeCrash" };
		s.Ant1Smash = new Sprite { name = "Ant1Smash" };
		s.Ant2Smash = new Sprite { name = "Ant2Smash" };
		s.Ant3Smash = new Sprite { name = "Ant3Smash" };
		s.BeeSmash = new Sprite { name = "BeeSmash" };
		// In front of the insects, and away from where they are spawned.
		s.btnpause = Button ("pausebtn", 3, 5.5f, -1);
		s.btnresume = Button ("resumebtn", 0, 1, -1);
		s.btnmain = Button ("mainbtn", 0, -1, -1);
		foreach (GameObject b in new[] { s.btnpause, s.btnresume, s.btnmain })
			b.tag = b.name;
		s.scoreText = Make ("Score", -2, 5.5f).AddComponent<GUIText> ();

		GenerateAnts g = Make ("GenerateAnts", 0, 0).AddComponent<GenerateAnts> ();
		g.Ant1 = Insect<FollowWaypointsScript> ("Ant1", "ant1");
		g.Ant2 = Insect<FollowWaypointsScriptt> ("Ant2", "ant2");
		g.Ant3 = Insect<FollowWaypointsScripttt> ("Ant3", "ant3");
		g.Bee = Insect<FollowWaypointsScriptttt> ("Bee", "bee");
		// The speed set on the prefabs, which level 1 keeps; from level 2 the walkers set their own.
		g.Ant1.GetComponent<FollowWaypointsScript> ().movementSpeed = 30;
		g.Ant2.GetComponent<FollowWaypointsScriptt> ().movementSpeed = 30;
		g.Ant3.GetComponent<FollowWaypointsScripttt> ().movementSpeed = 30;
		g.Bee.GetComponent<FollowWaypointsScriptttt> ().movementSpeed = 30;
		g.Ant1Start = 1;
		g.Ant1End = 3;
		g.Ant2Start = 2;
		g.Ant2End = 4;
		g.Ant3Start = 3;
		g.Ant3End = 5;
		g.BeeStart = 5;
		g.BeeEnd = 7;
		// Four lanes stand at x -1.5, -0.5, 0.5 and 1.5. Each has children Point0 to Point3 at y
		// 4, 0, -4 and -8 in its own column.
		string[] lanes = { "Waypoints", "Waypoints2", "Waypoints3", "Waypoints4" };
		for (int i = 0; i < 4; i++) {
			GameObject lane = Make (lanes [i], i - 1.5f, 0);
			for (int p = 0; p < 4; p++)
				Make ("Point" + p, i - 1.5f, 4 - 4 * p, 0, lane);
		}

		// Bottom is a 12 by 1 band from y -7 to -6 with no rigidbody. PhysicsStep only tests pairs
		// whose first collider has a rigidbody, so an insect must reach it, not the other way
		// round.
		DestroyAnts d = Button ("Bottom", 0, -6.5f, 0, null, 12, 1).AddComponent<DestroyAnts> ();
		d.life1sprite = Make ("life1", -2.5f, 4.8f);
		d.life2sprite = Make ("life2", -2, 4.8f);
		d.life3sprite = Make ("life3", -1.5f, 4.8f);
		Make ("Cloud", 0, 3, 1).AddComponent<Movements> ().speed = 0.5f;
	}

	static void GameOverScene () {
		GameObject o = Make ("GameOver", 0, 0);
		o.AddComponent<AudioSource> ();
		GameOver g = o.AddComponent<GameOver> ();
		g.adio = new AudioClip { name = "click" };
		g.gameoverclip = new AudioClip { name = "gameover" };
		g.levelCompleteClip = new AudioClip { name = "levelComplete" };
		g.crash = Make ("crash", 0, 2);
		g.timeUp = Make ("timeUp", 0, 2);
		g.levelComplete = Make ("levelComplete", 0, 2);
		// The buttons lie below where the insects were, so a tap's release there presses none.
		g.nextButton = Button ("nextButton", 2, -7, 0, g.levelComplete);
		g.restartButton = Button ("restartButton", -2, -7);
		g.loading = Make ("loading", 0, 0);
		foreach (GameObject hidden in new[] { g.crash, g.timeUp, g.levelComplete, g.restartButton, g.loading })
			hidden.SetActive (false);
		g.buttons = Make ("buttons", 0, 0);
		g.mainMenuButton = Button ("mainMenuButton", 0, -7, 0, g.buttons);
		g.levelTxt = Make ("levelTxt", 0, 4);
		g.coinTxt = Make ("coinTxt", 0, 3);
		g.earningTxt = Make ("earningTxt", 0, 1);
		g.totalEarningTxt = Make ("totalEarningTxt", 0, 0);
		foreach (GameObject text in new[] { g.levelTxt, g.coinTxt, g.earningTxt, g.totalEarningTxt })
			text.AddComponent<TextMesh> ();
		g.dialog = Make ("dialog", 0, -5);
		// The dialog's buttons are its children, so moving the dialog moves them: a child's
		// position is kept relative to its parent's.
		g.dialogYesButton = Button ("dialogYesButton", -1, -5, 0, g.dialog);
		g.dialogNoButton = Button ("dialogNoButton", 1, -5, 0, g.dialog);
	}

	// A prefab: it stays out of the scene until GenerateAnts instantiates it.
	static GameObject Insect<Walker> (string name, string tag) where Walker : MonoBehaviour, new () {
		GameObject prefab = new GameObject (name);
		// The constructor put the object in Engine.objects. Taking it out keeps the prefab out of
		// updates, raycasts, collisions and Show, while Instantiate still copies its components
		// into a clone that is in the scene.
		Engine.objects.Remove (prefab);
		prefab.tag = tag;
		prefab.AddComponent<Walker> ();
		prefab.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = name };
		prefab.AddComponent<Animator> ();
		// With a fixed step of 0.02 s, drag 20 scales velocity by 1 - 20 * 0.02 = 0.6 on every
		// physics step.
		prefab.AddComponent<Rigidbody> ().drag = 20;
		prefab.AddComponent<Collider> ().size = new Vector3 (0.8f, 0.8f, 1);
		return prefab;
	}

	/// <summary>
	/// The parent is set before the position, and the position setter stores position minus the
	/// parent's position, so x, y and z here are always world coordinates.
	/// </summary>
	static GameObject Make (string name, float x, float y, float z = 0, GameObject parent = null) {
		GameObject made = new GameObject (name);
		if (parent != null)
			made.transform.parent = parent.transform;
		made.transform.position = new Vector3 (x, y, z);
		return made;
	}

	/// <summary>
	/// The box collider is what lets Raycast hit the object; width and height give its size in x
	/// and y.
	/// </summary>
	static GameObject Button (string name, float x, float y, float z = 0, GameObject parent = null, float width = 1, float height = 1) {
		GameObject button = Make (name, x, y, z, parent);
		button.AddComponent<Collider> ().size = new Vector3 (width, height, 1);
		return button;
	}
}
