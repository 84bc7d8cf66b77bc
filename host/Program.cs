// The start: plays the Unity host's part. It builds each scene's objects with the project's
// components and the fields the scene would set, and turns typed lines into the taps and touches
// that the scripts handle.
using System;
using System.Globalization;
using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// Drives the project's scripts from standard input. Main boots, runs one frame of no time so the
/// first scene's Awake and Start fire, then hands each typed line to Command until the input ends
/// or Application.Quit is called, and finally writes PlayerPrefs to disk. Boot registers one
/// builder per scene name with SceneManager, so every later LoadScene, from a script or a test,
/// rebuilds that scene's objects from scratch. Command turns a line into a wait, a message sent to
/// one active object, or a pair of trigger or collision messages. For any line that is not blank or
/// a comment, it ends with a zero-time frame so that behaviours the line created get started.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// Boot only loads MainMenu; this zero-time frame gives its behaviours Awake and Start
		// before the first line is read.
		Boot();
		Engine.Run(0);
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null) Command(line);
		// PlayerPrefs are written to their file only here, after the loop has ended.
		PlayerPrefs.Save();
	}

	/// <summary>Makes the SoundManager, kept across loads, registers the scenes and loads MainMenu.</summary>
	public static void Boot()
	{
		var sound = Make("SoundManager");
		sound.AddComponent<AudioSource>();
		var manager = sound.AddComponent<SoundManager>();
		manager.first_gameplay_sound = Clip("first_gameplay_sound");
		manager.second_gameplay_sound = Clip("second_gameplay_sound");
		manager.button_sound_clip = Clip("button_sound_clip");
		manager.horn_sound_clip = Clip("horn_sound_clip");
		// This frame gives the SoundManager its Awake and Start before any scene object exists.
		Engine.Run(0);
		SceneManager.builders["MainMenu"] = BuildMainMenu;
		SceneManager.builders["LevelSelection"] = BuildLevelSelection;
		SceneManager.builders["GamePlay"] = BuildGamePlay;
		// LoadScene needs the builders above: for a name without one, it prints an error and
		// builds nothing.
		SceneManager.LoadScene("MainMenu");
	}

	/// <summary>Handles one typed line, then runs one frame that takes no time.</summary>
	public static void Command(string line)
	{
		// RemoveEmptyEntries lets several spaces part the words; a blank line, or one starting
		// with #, does nothing and runs no frame.
		var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0 || word[0].StartsWith("#")) return;
		switch (word[0])
		{
			// The time is read in invariant culture, so "wait 1.4" means 1.4 s, that is 14 frames
			// of 0.1 s; a number that fails to parse falls through to the unknown-command case.
			case "wait" when word.Length == 2 && float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
				Engine.Run(seconds);
				break;
			case "click" when word.Length is 3 or 4:
				// A fourth word that parses as an int is passed as the argument, as in "click
				// LevelSelection OnLevelSelect 2"; otherwise null is passed. An object that is not
				// found gets nothing, and Find has already printed a line for it.
				Find(word[1])?.SendMessage(word[2], word.Length == 4 && int.TryParse(word[3], out var number) ? number : null);
				break;
			// The when clause covers all three words, and each of them needs exactly two object
			// names.
			case "enter" or "exit" or "hit" when word.Length == 3:
				Touch(word[0], Find(word[1]), Find(word[2]));
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
		// Runs Awake and Start for objects that a scene loaded by this line has just made, and
		// lets coroutines with no wait move on.
		Engine.Run(0);
	}

	/// <summary>Sends both objects the physics message of b coming into, leaving or hitting a.</summary>
	static void Touch(string kind, GameObject a, GameObject b)
	{
		if (a == null || b == null) return;
		if (kind == "hit")
		{
			// Each side gets a Collision naming the other object, so the scripts on both objects
			// see the hit.
			a.Message("OnCollisionEnter", new Collision { gameObject = b });
			b.Message("OnCollisionEnter", new Collision { gameObject = a });
			return;
		}
		var message = kind == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
		// Triggers pass the other object's Collider, which is null when that object has none; this
		// is why every touchable object in the scenes gets one.
		a.Message(message, b.GetComponent<Collider>());
		b.Message(message, a.GetComponent<Collider>());
	}

	static GameObject Find(string name)
	{
		var found = GameObject.Find(name);
		if (found == null) Console.WriteLine("no active object " + name);
		return found;
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		// Setting active directly prints no show or hide line and sends no OnDisable, unlike
		// SetActive.
		var made = new GameObject(name) { tag = tag, active = active };
		made.transform.SetParent(parent?.transform);
		return made;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static void BuildMainMenu()
	{
		var menu = Make("MainUI").AddComponent<MainUIController>();
		menu.LoadingScreen = Make("LoadingScreen", active: false);
		menu.ExitScreen = menu._ExitMenu = Make("ExitScreen", active: false);
		menu.RateUsScreen = Make("RateUsScreen", active: false);
		menu.sound_on = Make("sound_on");
		menu.sound_off = Make("sound_off");
	}

	static void BuildLevelSelection()
	{
		var selection = Make("LevelSelection").AddComponent<LevelSelection>();
		selection.Levels = Make("Levels");
		for (var i = 1; i <= 10; i++)
		{
			var level = Make("Level" + i, selection.Levels);
			level.AddComponent<Image>();
			Make("Label" + i, level);
			Make("Lock" + i, level);
		}
		selection.Loading = Make("Loading", active: false);
	}

	static void BuildGamePlay()
	{
		var bike = Make("Bike", tag: "Player");
		bike.AddComponent<Collider>();
		bike.AddComponent<Rigidbody>();
		bike.AddComponent<BikeControl>();
		var bikeSound = Make("BikeSound");
		var complete = Make("LevelComplete", active: false);
		complete.AddComponent<LoadScene>();
		complete.AddComponent<LevelCompleteScript>();
		var timeUp = Make("TimeUp", active: false);
		timeUp.AddComponent<LoadScene>();

		var timer = Make("Timer");
		var counter = timer.AddComponent<TimeCounter>();
		counter.TimerText = Make("TimerText").AddComponent<Text>();
		counter.Minutes = 1;
		counter.Seconds = 30;
		counter.timeup = timeUp;
		counter.bike_sound = bikeSound;

		var collect = bike.AddComponent<pickups>();
		collect._AudioSource = bike.AddComponent<AudioSource>();
		collect._AudioSource9 = bikeSound.AddComponent<AudioSource>();
		collect._AudioClip = Clip("pickup");
		collect.countText = Make("CountText").AddComponent<Text>();
		collect.counterbar = Make("CounterBar").AddComponent<Image>();
		collect.LevelCompleteDlg = complete;
		collect.bike_sound = bikeSound;
		for (var i = 1; i <= 6; i++)
		{
			var pickup = Make("Pickup" + i);
			pickup.AddComponent<MapMarker>();
			pickup.AddComponent<AudioSource>();
			pickup.AddComponent<PlayOneShot_Sucess>()._AudioClip = Clip("success");
			Make("Coin" + i, pickup, tag: "Pickup").AddComponent<Collider>();
		}

		// pickups, target and officer1 all sit on the bike, and Message reaches every behaviour of
		// an object, so a single enter or hit line on Bike is seen by all three.
		var destination = bike.AddComponent<target>();
		var sedan = Make("Sedan", tag: "Destination");
		sedan.AddComponent<Collider>();
		destination._Sedan_6a = sedan.AddComponent<Rigidbody>();
		destination.camera3 = Make("Camera3", active: false);
		destination.camera9 = Make("Camera9", active: false);
		destination.camera4 = Make("Camera4");
		destination._Maincamera9 = Make("MainCamera");
		destination.Timer = timer;
		destination._Bikesound = bikeSound;
		destination.levelcomplete = complete;

		var officer = bike.AddComponent<officer1>();
		Make("Thief", tag: "bnda").AddComponent<Collider>();
		officer.officerr1 = Make("OfficerOnBike");
		officer.officerr = Make("Officer", active: false);
		officer.Timer = timer;
		officer._BikeSound = bikeSound;
		officer.LevelCompleteDlg = complete;

		var car = Make("TrafficCar", tag: "Traffic");
		car.AddComponent<Collider>();
		var path = car.AddComponent<splineMove>();
		Make("Wheel1", car).AddComponent<AutoMoveAndRotate>();
		Make("Wheel2", car).AddComponent<AutoMoveAndRotate>();
		var zone = Make("StopZone", car);
		zone.AddComponent<Collider>();
		zone.AddComponent<stoptrafficcar>().sp = path;
		Make("Traffic2", tag: "Traffic").AddComponent<Collider>();
	}
}
