/*
 * Plays level 1, and later levels 4 and 8, through the example's engine and checks the insects:
 * where and when they spawn, how they walk and face, their speed per level, what a tap on each
 * kind does, the lives lost at the bottom, pausing, and the drifting cloud. Spawned is the shared
 * helper. It steps single frames until an active clone named after the prefab appears, giving up
 * after 500 frames (10 s at full time scale).
 */
using UnityEngine;
using Xunit;
using static MenuTests;

public class LevelTests {
	static void StartLevel () {
		Run ("tap playButton", "tap Level1");
	}

	// Runs frames until the prefab's first clone is in the scene.
	internal static GameObject Spawned (string prefab) {
		for (int frame = 0; frame < 500 && GameObject.Find (prefab + "(Clone)") == null; frame++)
			Engine.Frame ();
		// This is null if no clone appeared within the cap, so the caller fails on first use.
		return GameObject.Find (prefab + "(Clone)");
	}

	[Fact]
	public void EachInsectSpawnsAtTheTopOnItsOwnRepeatingTimer () {
		StartLevel ();
		string[] prefabs = { "Ant1", "Ant2", "Ant3", "Bee" };
		float[] halfWidths = { 2.14f, 2.14f, 2.31f, 2.31f };
		for (int i = 0; i < 4; i++) {
			Vector3 at = Spawned (prefabs [i]).transform.position;
			Assert.Equal (6.4f, at.y);
			Assert.InRange (at.x, -halfWidths [i], halfWidths [i]);
		}
		// By the time each later insect has first spawned, Ant1's repeating timer has fired twice,
		// and not a third time.
		Assert.Equal (2, Engine.objects.FindAll (g => g.name == "Ant1(Clone)").Count);
	}

	[Fact]
	public void InsectsWalkTheirOwnWaypointsFacingTheirTravelAtTheLevelsSpeed () {
		StartLevel ();
		string[] prefabs = { "Ant1", "Ant2", "Ant3", "Bee" };
		string[] lanes = { "Waypoints", "Waypoints2", "Waypoints3", "Waypoints4" };
		GameObject firstAnt = null;
		for (int i = 0; i < 4; i++) {
			GameObject insect = Spawned (prefabs [i]);
			firstAnt = firstAnt ?? insect;
			Vector3 start = insect.transform.position;
			// Child 0 of the lane is Point0, its first waypoint, at y 4 in the lane's own x
			// column.
			Vector3 toPoint = GameObject.Find (lanes [i]).transform.GetChild (0).position - start;
			Example.Command ("wait 0.3");
			Vector3 moved = insect.transform.position - start;
			// A dot product of at least 0.99 times the lengths' product means 0.3 s of movement
			// pointed within about 8 degrees of the first waypoint.
			Assert.InRange (moved.x * toPoint.x + moved.y * toPoint.y, 0.99f * moved.magnitude * toPoint.magnitude, float.MaxValue);
			// The expected facing is the travel angle less 90. For example, heading straight down
			// gives Atan2(-1, 0) * Rad2Deg = -90, so z should be -180, to 2 decimal places.
			Assert.Equal (Mathf.Atan2 (toPoint.y, toPoint.x) * Mathf.Rad2Deg - 90, insect.transform.rotation.eulerAngles.z, 2);
		}
		// Past its first point, so it has moved on to the next.
		Example.Command ("wait 3");
		Assert.InRange (firstAnt.transform.position.y, -10f, 3f);
		// Level 1 keeps the prefabs' speed; later levels go faster step by step.
		GenerateAnts spawner = GameObject.Find ("GenerateAnts").GetComponent<GenerateAnts> ();
		Assert.Equal (spawner.Ant1.GetComponent<FollowWaypointsScript> ().movementSpeed, firstAnt.GetComponent<FollowWaypointsScript> ().movementSpeed);
		Assert.Equal (spawner.Bee.GetComponent<FollowWaypointsScriptttt> ().movementSpeed, GameObject.Find ("Bee(Clone)").GetComponent<FollowWaypointsScriptttt> ().movementSpeed);

		foreach (int level in new[] { 4, 8 }) {
			PlayerPrefs.SetInt ("Level", level);
			Application.LoadLevel ("Level" + level);
			// This frame carries out the pending load, which builds the level and runs its Start.
			Engine.Frame ();
			GameObject[] insects = { Spawned ("Ant1"), Spawned ("Ant2"), Spawned ("Ant3"), Spawned ("Bee") };
			Engine.Frame ();
			float[] speeds = {
				insects [0].GetComponent<FollowWaypointsScript> ().movementSpeed,
				insects [1].GetComponent<FollowWaypointsScriptt> ().movementSpeed,
				insects [2].GetComponent<FollowWaypointsScripttt> ().movementSpeed,
				insects [3].GetComponent<FollowWaypointsScriptttt> ().movementSpeed
			};
			// The prefabs are built at speed 30, while levels 4 and 8 give every insect 40 and 50.
			Assert.All (speeds, speed => Assert.Equal (level == 4 ? 40f : 50f, speed));
		}
	}

	[Fact]
	public void ASmashedAntScoresStopsAndGoesAndTheLastKillCompletesTheLevel () {
		StartLevel ();
		Smash smash = GameObject.Find ("Smash").GetComponent<Smash> ();
		GameObject ant = Spawned ("Ant2");
		Engine.Tap (ant);
		int score = PlayerPrefs.GetInt ("score");
		Assert.InRange (score, 50, 149);
		Assert.Equal ("Score: " + score, GameObject.Find ("Score").GetComponent<GUIText> ().text);
		Assert.Equal ("Ant2Smash", ant.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.False (ant.GetComponent<Animator> ().enabled);
		Assert.Equal (0f, ant.GetComponent<FollowWaypointsScriptt> ().movementSpeed);
		Assert.Equal (9, smash.totalkill);
		// A wait of 0.9 s is 45 frames and the smashed ant is still listed; 10 more frames and it
		// is gone.
		Example.Command ("wait 0.9");
		Assert.Contains (ant, Engine.objects);
		Example.Command ("wait 0.2");
		Assert.DoesNotContain (ant, Engine.objects);

		// With one kill left, the next smash is the last and loads Game Over.
		smash.totalkill = 1;
		Engine.Tap (Spawned ("Ant3"));
		Assert.InRange (PlayerPrefs.GetInt ("score") - score, 50, 149);
		Assert.Equal ("Game Over", Application.loadedLevelName);
		Assert.Equal ("LevelComplete", PlayerPrefs.GetString ("GameOver"));
	}

	[Fact]
	public void TappingTheBeeIsACrash () {
		StartLevel ();
		Engine.Tap (Spawned ("Bee"));
		Assert.Equal ("Game Over", Application.loadedLevelName);
		Assert.Equal ("Crash", PlayerPrefs.GetString ("GameOver"));
	}

	[Fact]
	public void EachAntAtTheBottomCostsALifeAndTheBeeNone () {
		StartLevel ();
		GenerateAnts spawner = GameObject.Find ("GenerateAnts").GetComponent<GenerateAnts> ();
		DestroyAnts bottom = GameObject.Find ("Bottom").GetComponent<DestroyAnts> ();
		// The insect's 0.8-tall box at y -6.3 spans -6.7 to -5.9, which overlaps Bottom's band
		// from -7 to -6, so the first physics step reports the collision.
		Vector3 atBottom = new Vector3 (0, -6.3f, 0);
		Object.Instantiate (spawner.Bee, atBottom, Quaternion.identity);
		Example.Command ("wait 0.1");
		Assert.Equal (3, bottom.life);
		Assert.Null (GameObject.Find ("Bee(Clone)"));

		GameObject[] ants = { spawner.Ant1, spawner.Ant2, spawner.Ant3 };
		GameObject[] lifeSprites = { bottom.life1sprite, bottom.life2sprite, bottom.life3sprite };
		// Each ant costs one life and hides life1sprite, then life2sprite, then life3sprite; the
		// third loss ends the level as a crash.
		for (int lost = 1; lost <= 3; lost++) {
			Assert.Equal ("Level1", Application.loadedLevelName);
			Object.Instantiate (ants [lost - 1], atBottom, Quaternion.identity);
			Example.Command ("wait 0.1");
			Assert.Equal (3 - lost, bottom.life);
			Assert.False (lifeSprites [lost - 1].activeSelf);
		}
		Assert.Equal ("Game Over", Application.loadedLevelName);
		Assert.Equal ("Crash", PlayerPrefs.GetString ("GameOver"));
	}

	[Fact]
	public void PauseFreezesResumeGoesOnAndMainMenuLeavesTheNextLevelRunning () {
		StartLevel ();
		GameObject ant = Spawned ("Ant1");
		Example.Command ("tap pausebtn");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Shown ("resumebtn") && Shown ("mainbtn"));
		Vector3 frozen = ant.transform.position;
		// With timeScale 0, Frame's step is 0: fixedClock never reaches a fixed step, now stays
		// put and no timer comes due. Over 100 frames the ant doesn't move and Ant2 never spawns.
		Example.Command ("wait 2");
		Assert.Equal (frozen, ant.transform.position);
		Assert.Null (GameObject.Find ("Ant2(Clone)"));
		Example.Command ("tap resumebtn");
		Example.Command ("wait 0.5");
		Assert.NotEqual (frozen, ant.transform.position);
		Assert.False (Shown ("mainbtn"));

		Example.Command ("tap pausebtn");
		Example.Command ("tap mainbtn");
		Assert.Equal ("Main Menu", Application.loadedLevelName);
		Example.Command ("tap playButton");
		Example.Command ("tap Level1");
		// If leaving through mainbtn carried timeScale 0 into the new run, no timer would come due
		// and no clone would appear.
		Example.Command ("wait 1.1");
		Assert.NotNull (GameObject.Find ("Ant1(Clone)"));
	}

	[Fact]
	public void TheDriftMovesDownItsSpeedEachSecond () {
		StartLevel ();
		Transform cloud = GameObject.Find ("Cloud").transform;
		float y = cloud.position.y;
		Example.Command ("wait 1");
		// One second is 50 frames with deltaTime 0.02, so the cloud's speed of 0.5 moves it 0.5
		// down, checked to 3 decimal places.
		Assert.Equal (y - 0.5f, cloud.position.y, 3);
	}
}
