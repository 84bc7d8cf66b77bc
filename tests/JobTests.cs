/*
 * Checks the game's jobs end to end by loading scenes and sending Program.Command the lines a
 * player would type, then searching the printed output for the lines the engine writes. The static
 * constructor boots once for the whole class. xUnit builds a new instance for every test while the
 * engine's state carries over, so each instance clears PlayerPrefs in memory and puts timeScale
 * back to 1. Play is the single entry point: it points Console at a fresh StringWriter, so each
 * call returns only what that call printed.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>One test a job, sending the host the lines a player types. One class: the engine's state is static.</summary>
public class JobTests
{
	/// <summary>
	/// Runs once before the first test, so the SoundManager and the scene builders exist only once
	/// for the class.
	/// </summary>
	static JobTests() => Program.Boot();

	public JobTests()
	{
		// Clears only the settings in memory; the file is written by Program.Main alone, which
		// these tests never call.
		PlayerPrefs.DeleteAll();
		// Several tests end with timeScale at 0, which would stop every later WaitForSeconds,
		// because scaled time no longer moves.
		Time.timeScale = 1;
	}

	/// <summary>Loads the scene (null: stays in the current one), sends the lines and returns the screen's lines.</summary>
	static string Play(string scene, params string[] lines)
	{
		var screen = new StringWriter();
		Console.SetOut(screen);
		if (scene != null)
		{
			SceneManager.LoadScene(scene);
			// A zero-time frame right after loading lets Awake and Start print into this call's
			// output before any line is sent.
			Engine.Run(0);
		}
		foreach (var line in lines) Program.Command(line);
		return screen.ToString();
	}

	static void Shows(string screen, params string[] lines)
	{
		// Assert.Contains on strings checks for a substring, so an expected line may be given in
		// part.
		foreach (var line in lines) Assert.Contains(line, screen);
	}

	[Fact]
	public void MainMenuLaunchShowsRateDialogEveryOtherTimeAndStartsMusic()
	{
		Shows(Play("MainMenu"), "show RateUsScreen", "audio SoundManager play first_gameplay_sound");
		Assert.Equal(1, PlayerPrefs.GetInt("RateValue"));
		Assert.DoesNotContain("RateUsScreen", Play("MainMenu"));
		Shows(Play("MainMenu"), "show RateUsScreen");
		PlayerPrefs.SetString("sound", "off");
		Assert.DoesNotContain("audio SoundManager play", Play("MainMenu"));
	}

	[Fact]
	public void MenuButtonsOpenDialogsStoreSoundAndLevelSelection()
	{
		Shows(Play("MainMenu", "click MainUI RateGameFromDialog"), "url https://play.google.com/store/apps/details?id=", "hide RateUsScreen");
		// Putting RateValue back to 0 makes the next launch show the rate dialog again, so onLater
		// has one to hide.
		PlayerPrefs.SetInt("RateValue", 0);
		Shows(Play("MainMenu", "click MainUI onLater"), "hide RateUsScreen");
		Shows(Play(null, "click MainUI ExitGame"), "show ExitScreen");
		Shows(Play(null, "click MainUI OnExitNO"), "hide ExitScreen");
		Shows(Play(null, "click MainUI OnExitYes"), "quit");
		Shows(Play(null, "click MainUI soundon"), "audio SoundManager stop");
		Assert.Equal("off", PlayerPrefs.GetString("sound"));
		Shows(Play(null, "click MainUI soundoff"), "audio SoundManager play first_gameplay_sound");
		Assert.Equal("on", PlayerPrefs.GetString("sound"));
		Shows(Play(null, "click MainUI PlayGame"), "show LoadingScreen", "scene LevelSelection");
	}

	[Fact]
	public void LevelSelectionUnlocksOnlyLevelOneAndStartsIt()
	{
		Shows(Play("LevelSelection"), "hide Lock1");
		Assert.NotNull(GameObject.Find("Lock2"));
		// With cleared prefs only level one is open, so selecting level 2 loads no scene.
		Assert.DoesNotContain("scene", Play(null, "click LevelSelection OnLevelSelect 2"));
		var start = Play(null, "click LevelSelection OnLevelSelect 1");
		Shows(start, "image Level1 color RGBA(0.5, 0.5, 0.5, 1)", "audio SoundManager stop", "scene GamePlay");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
		Shows(Play("LevelSelection", "click LevelSelection OnBack"), "scene MainMenu");
	}

	/// <summary>Starts the level from the selection and ends it by catching the thief.</summary>
	static string Finish(int level, int unlocked)
	{
		PlayerPrefs.SetInt("UnlockLevels", unlocked);
		// The thief is caught with a single enter line, and the LevelComplete dialog shows after
		// one second of waiting.
		var screen = Play("LevelSelection", $"click LevelSelection OnLevelSelect {level}", "enter Bike Thief", "wait 1");
		Shows(screen, "show LevelComplete");
		return screen;
	}

	[Fact]
	public void CompletingTheHighestUnlockedLevelUnlocksTheNext()
	{
		// Only finishing the highest unlocked level raises UnlockLevels; finishing a lower level,
		// or the tenth, raises nothing.
		Shows(Finish(2, 2), "pref UnlockLevels 3");
		Assert.DoesNotContain("pref UnlockLevels", Finish(1, 3));
		Assert.DoesNotContain("pref UnlockLevels", Finish(10, 10));
		Assert.Equal(0, PlayerPrefs.GetInt("LevelNo"));
		var again = Play(null, "click LevelComplete _A_LoadScene", "click MainUI PlayGame", "click LevelSelection OnLevelSelect 1");
		Shows(again, "scene MainMenu", "scene GamePlay");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TimerCountsDownAndTimesUpAtZero()
	{
		var screen = Play("GamePlay", "click Timer StartTime", "wait 90");
		// Ninety seconds from 1:30 are 900 frames, enough for the clock to reach zero and time the
		// level out.
		Shows(screen, "text TimerText 1:30", "text TimerText 1:05", "text TimerText 0:59", "show TimeUp", "hide BikeSound");
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void PickupsCountAndTheSixthCompletesTheLevel()
	{
		Shows(Play("GamePlay", "enter Bike Coin1"), "text CountText Count:1", "image CounterBar fill 0.04");
		Assert.False(GameObject.Find("Pickup1").GetComponent<MapMarker>().isActive);
		Shows(Play(null, "wait 0.4"), "hide Pickup1", "audio (0, 0, 0) oneshot success");
		var last = Play(null, "enter Bike Coin2", "enter Bike Coin3", "enter Bike Coin4", "enter Bike Coin5", "enter Bike Coin6");
		Shows(last, "show LevelComplete", "hide BikeSound");
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void CatchingTheThiefSwapsOfficersAndCompletesTheLevel()
	{
		Assert.DoesNotContain("Officer", Play("GamePlay", "enter Bike Sedan", "wait 1"));
		Shows(Play(null, "enter Bike Thief"), "hide OfficerOnBike", "show Officer");
		Shows(Play(null, "wait 1"), "hide Timer", "hide BikeSound", "show LevelComplete");
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void ReachingTheSedanFreezesBothAndCompletesTheLevel()
	{
		var hit = Play("GamePlay", "hit Bike Sedan", "wait 1.4");
		Shows(hit, "kinematic Bike True", "kinematic Sedan True", "hide Camera4", "show Camera3", "show Camera9", "hide MainCamera");
		Assert.DoesNotContain("LevelComplete", hit);
		// One more frame, which makes 1.5 s after the hit, is what brings LevelComplete.
		Shows(Play(null, "wait 0.1"), "show LevelComplete");
	}

	[Fact]
	public void TrafficCarStopsForBikeAndCarsAndResumes()
	{
		Shows(Play("GamePlay", "enter StopZone Bike"), "path TrafficCar paused 60", "enabled Wheel1 AutoMoveAndRotate False");
		Shows(Play(null, "exit StopZone Bike"), "path TrafficCar resumed", "enabled Wheel2 AutoMoveAndRotate True");
		// The thief entering the zone leaves the car moving.
		Assert.DoesNotContain("path", Play(null, "enter StopZone Thief"));
		Shows(Play(null, "enter StopZone Traffic2"), "path TrafficCar paused 60");
		// The 60-second pause ends by itself once 60 scaled seconds have passed.
		Shows(Play(null, "wait 60"), "path TrafficCar resumed");
	}
}
