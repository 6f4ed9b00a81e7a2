/*
 * Checks the Game Over scene through the example's engine. Each test either plays level 1 to its
 * end or uses Over to write the prefs a finished level leaves and load the scene directly. It then
 * checks which panels show, how the prefs change and where each button leads. Over runs one
 * Engine.Frame after LoadLevel because the load only happens at the end of a frame, and that is
 * also when the new scene's Start runs.
 */
using UnityEngine;
using Xunit;
using static MenuTests;

public class GameOverTests {
	static string Text (string name) {
		return GameObject.Find (name).GetComponent<TextMesh> ().text;
	}

	// A level ended with this result.
	static void Over (string result, int level, int unlockedLevel) {
		PlayerPrefs.SetString ("GameOver", result);
		PlayerPrefs.SetInt ("Level", level);
		PlayerPrefs.SetInt ("UnlockedLevel", unlockedLevel);
		Application.LoadLevel ("Game Over");
		Engine.Frame ();
	}

	[Fact]
	public void AWonLevelUnlocksTheNextAndShowsItsResults () {
		Run ("tap playButton", "tap Level1");
		PlayerPrefs.SetInt ("batterypower1", 5);
		PlayerPrefs.SetInt ("volume", 0);
		PlayerPrefs.SetInt ("totalmoney", 100);
		PlayerPrefs.SetInt ("Earning", 30);
		PlayerPrefs.SetInt ("TotalEarning", 10);
		PlayerPrefs.SetInt ("closecalls", 3);
		// The stub's PlayerPrefs has GetFloat but no SetFloat, so the float goes straight into the
		// shared prefs dictionary, where GetFloat finds it as a float.
		Engine.prefs ["distance"] = 2.53f;
		// With one kill left, tapping this ant is the level's last kill, so the level ends as won.
		GameObject.Find ("Smash").GetComponent<Smash> ().totalkill = 1;
		Engine.Tap (LevelTests.Spawned ("Ant1"));
		// This runs Round(0.1 / 0.02) = 5 frames, during which the pending load of Game Over is
		// carried out.
		Example.Command ("wait 0.1");

		Assert.Equal ("Game Over", Application.loadedLevelName);
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.True (Shown ("levelComplete") && Shown ("nextButton") && !Shown ("restartButton") && !Shown ("crash"));
		Assert.Equal ("Level : 1", Text ("levelTxt"));
		Assert.Equal (" 0 sec", Text ("coinTxt"));
		Assert.Equal ("Total Score : " + PlayerPrefs.GetInt ("score"), Text ("earningTxt"));
		Assert.Equal (130, PlayerPrefs.GetInt ("totalmoney"));
		Assert.Equal (10 + 110, PlayerPrefs.GetInt ("TotalEarning"));
		Assert.Equal (0, PlayerPrefs.GetInt ("batterypower1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("batterypowerused1"));
		Assert.Equal (0f, GameObject.Find ("GameOver").GetComponent<AudioSource> ().volume);
	}

	[Fact]
	public void EachResultShowsItsPanelAndOnlyBeatingTheHighestUnlockedLevelUnlocksOne () {
		Run ();
		Over ("Crash", 1, 1);
		Assert.True (Shown ("crash") && Shown ("restartButton") && !Shown ("levelComplete"));
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedLevel"));
		Over ("TimeUp", 1, 1);
		Assert.True (Shown ("timeUp") && Shown ("restartButton") && !Shown ("crash"));
		// Level 2 is below the highest unlocked level, 3, so winning it leaves UnlockedLevel
		// unchanged.
		Over ("LevelComplete", 2, 3);
		Assert.Equal (3, PlayerPrefs.GetInt ("UnlockedLevel"));
		// Level 15 has no next level, so nextButton stays hidden.
		Over ("LevelComplete", 15, 15);
		Assert.True (Shown ("levelComplete") && !Shown ("nextButton"));
	}

	[Fact]
	public void ButtonsRestartGoOnOrLeaveAndTheRateDialogMovesDown () {
		Run ();
		Over ("Crash", 3, 3);
		Example.Command ("tap restartButton");
		Assert.Equal ("Level3", Application.loadedLevelName);
		Over ("LevelComplete", 3, 3);
		Example.Command ("tap nextButton");
		Assert.Equal ("Level4", Application.loadedLevelName);
		Assert.Equal (4, PlayerPrefs.GetInt ("Level"));
		Over ("Crash", 1, 1);
		Example.Command ("tap mainMenuButton");
		Assert.Equal ("Main Menu", Application.loadedLevelName);

		Over ("LevelComplete", 1, 1);
		// The Transform is read once and checked again after each wait.
		Transform dialog = GameObject.Find ("dialog").transform;
		Example.Command ("wait 1");
		Example.Command ("tap dialogNoButton");
		Assert.Equal (0, PlayerPrefs.GetInt ("RateUs"));
		Example.Command ("wait 0.5");
		// The dialog is built at y -5. Half a second after No, it is caught partway back down, and
		// 0.6 s later it rests at -5 again.
		Assert.InRange (dialog.position.y, -4f, -1f);
		Example.Command ("wait 0.6");
		Assert.Equal (-5f, dialog.position.y);
		Example.Command ("tap dialogYesButton");
		Assert.Equal (1, PlayerPrefs.GetInt ("RateUs"));
	}
}
