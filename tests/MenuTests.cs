/*
 * Drives the example menu through text commands and checks the loaded scene, stored preferences,
 * which objects can be found, and printed output. Run starts a fresh example, feeds it commands
 * while capturing console output, and returns that text. Later Example.Command calls in the same
 * test continue that session.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared world, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MenuTests {
	// A fresh start of the example, then the commands; what they print.
	internal static string Run (params string[] commands) {
		StringWriter printed = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (printed);
		try {
			Example.Open ();
			foreach (string command in commands)
				Example.Command (command);
		} finally {
			// Restored in finally, so a throwing command cannot leave later tests writing into
			// this buffer.
			Console.SetOut (console);
		}
		return printed.ToString ();
	}

	internal static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}

	[Fact]
	public void PlayLoadsLevelSelection () {
		Run ("tap playButton");
		Assert.Equal ("Level Selection", Application.loadedLevelName);
	}

	[Fact]
	public void FirstLaunchTurnsSoundOnAndUnlocksLevelOneThenLaterVisitsKeepTheVolume () {
		// The short wait lets startup run before the checks below.
		string printed = Run ("wait 0.1");
		Assert.Contains ("ad network asked to load", printed);
		Assert.Contains ("interstitial asked for", printed);
		// -1 is Unity's never-sleep setting.
		Assert.Equal (-1, Screen.sleepTimeout);
		Assert.False (Shown ("settings"));
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.Equal (1f, GameObject.Find ("MainMenu").GetComponent<AudioSource> ().volume);

		// Tapping "on" switches sound off. Reloading Main Menu then checks that the stored volume
		// 0 is applied to the AudioSource.
		Example.Command ("tap settingsbtn");
		Example.Command ("tap on");
		Application.LoadLevel ("Main Menu");
		Example.Command ("wait 0.1");
		Assert.Equal (0, PlayerPrefs.GetInt ("volume"));
		Assert.Equal (0f, GameObject.Find ("MainMenu").GetComponent<AudioSource> ().volume);
	}

	[Fact]
	public void MoreAppsOpensTheDeveloperPage () {
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer", Run ("tap moreappsButton"));
	}

	[Fact]
	public void FeedbackQuits () {
		Run ("tap feedbackButton");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void SettingsSwapEachPairAndStoreTheChoice () {
		// Tapping a button in a pair hides it and shows its partner. "on" stores volume 0 and
		// "off" stores 1.
		Run ("tap settingsbtn", "tap on");
		Assert.Equal (0, PlayerPrefs.GetInt ("volume"));
		Assert.True (Shown ("off") && !Shown ("on"));
		Example.Command ("tap off");
		Assert.Equal (1, PlayerPrefs.GetInt ("volume"));
		Assert.True (Shown ("on") && !Shown ("off"));

		// Tapping stering shows tilt; tapping tilt then stores controlmode 1.
		Example.Command ("tap stering");
		Example.Command ("tap tilt");
		Assert.Equal (1, PlayerPrefs.GetInt ("controlmode"));
		Assert.True (Shown ("stering") && !Shown ("tilt"));
		Example.Command ("tap stering");
		Assert.Equal (0, PlayerPrefs.GetInt ("controlmode"));
		Assert.True (Shown ("tilt") && !Shown ("stering"));

		Example.Command ("tap Transparent");
		Assert.False (Shown ("settings"));
	}

	[Fact]
	public void OnlyAnUnlockedLevelCanBeChosen () {
		// On a fresh start only level 1 is unlocked, so Level2 leaves the scene unchanged.
		Run ("tap playButton", "tap Level2");
		Assert.Equal ("Level Selection", Application.loadedLevelName);
		Example.Command ("tap Level1");
		Assert.Equal ("Level1", Application.loadedLevelName);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
	}
}
