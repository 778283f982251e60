// The game's start: it plays the Unity player's part. It lays out in code each scene the scripts
// load, by build index, and runs the stand-in engine's frames on commands typed one a line.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Set by Start and read only in MainMenu, which uses it to choose between the two main menu
	/// scripts when scene 0 is built.
	/// </summary>
	static bool adsMenu;

	/// <summary>
	/// Passing "ads" anywhere among the arguments selects the ads menu. One frame runs before any
	/// input is read. Each line of standard input is then one command, until the input ends or a
	/// line reads "quit". After that, OnApplicationQuit is sent.
	/// </summary>
	public static void Main (string[] args)
	{
		Start (args.Contains ("ads"));
		Engine.Frame ();
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit")
			Command (line);
		Engine.Send ("OnApplicationQuit");
	}

	// Loads a scene; scene 0's main menu is MainMenuSceneScript, the ads menu, or else MainMenuSceneScript1.
	public static void Start (bool ads, int level = 0)
	{
		adsMenu = ads;
		// The engine is given this class's scene builder, which creates a scene's objects from its
		// build index.
		Engine.LayOut = LayOut;
		Engine.Load (level);
	}

	public static void Command (string line)
	{
		// The line is split into two parts at most, a verb and the rest, so a name with spaces
		// stays whole for the Find below. For example, "click 640 360" gives the rest "640 360"
		// and the point ["640","360"], which becomes a click at (640,360,0).
		string[] words = line.Trim ().Split (' ', 2);
		string rest = words.Length > 1 ? words [1].Trim () : "";
		string[] point = rest.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		float x, y, seconds;
		KeyCode key;
		// The lookup runs for every command, but only the click branches use it.
		GameObject target = GameObject.Find (rest);
		// Branch order decides meaning. Two numbers win over an object name. A key or a time that
		// fails to parse falls through: "key" gets the "no such" message, while a bad "wait" ends
		// up as an unknown command.
		if (words [0] == "click" && point.Length == 2 && float.TryParse (point [0], out x) && float.TryParse (point [1], out y))
			Click (new Vector3 (x, y, 0));
		else if (words [0] == "click" && target != null)
			Click (target.transform.position);
		else if (words [0] == "key" && Enum.TryParse (rest, out key))
			Engine.Frame (null, key);
		else if (words [0] == "wait" && float.TryParse (rest, out seconds))
			Engine.Run (seconds);
		else if (words [0] == "pause" || words [0] == "resume") {
			// "pause" sends true and "resume" sends false, then one frame is run.
			Engine.Send ("OnApplicationPause", words [0] == "pause");
			Engine.Frame ();
		} else if (words [0] == "show")
			Show ();
		else if (words [0] == "click" || words [0] == "key")
			Console.WriteLine ("no such " + (words [0] == "key" ? "key: " : "active object: ") + rest);
		else
			Console.WriteLine ("unknown command: " + line);
	}

	// A press at a screen point for one frame, then a frame with the button up.
	static void Click (Vector3 point)
	{
		Engine.Frame (point);
		Engine.Frame ();
	}

	/// <summary>
	/// The scene is printed first, then one line per active object with the values of whichever
	/// listed components it carries. The drawn GUI entries and every PlayerPrefs pair follow.
	/// </summary>
	static void Show ()
	{
		Console.WriteLine ("scene " + Application.loadedLevel);
		foreach (GameObject g in Engine.Active ()) {
			string values = "";
			if (g.GetComponent<Light> () != null)
				values += " intensity " + g.GetComponent<Light> ().intensity;
			if (g.GetComponent<AudioSource> () != null)
				values += " volume " + g.GetComponent<AudioSource> ().volume;
			if (g.GetComponent<SpriteRenderer> () != null)
				values += " sprite " + g.GetComponent<SpriteRenderer> ().sprite.name;
			if (g.GetComponent<Taffic> () != null)
				values += " way ahead clear " + g.GetComponent<Taffic> ().condition;
			if (g.GetComponent<GameTimer> () != null)
				values += " elapsed " + g.GetComponent<GameTimer> ().GetElapsedTime () + " s";
			Console.WriteLine ("  " + g.name + " [" + g.tag + "] at " + g.transform.position + values);
		}
		foreach (var drawn in GUI.drawn)
			Console.WriteLine ("  GUI " + drawn.Key + " " + drawn.Value);
		Console.WriteLine ("  PlayerPrefs: " + string.Join (", ", PlayerPrefs.All.Select (p => p.Key + "=" + p.Value)));
	}

	static void LayOut (int level)
	{
		// Indexes above 2 get no objects at all, not even a camera. Every other index gets a Main
		// Camera tagged MainCamera. Button.IsTouched casts its rays from that camera through
		// Camera.main.
		if (level > 2) {
			Console.WriteLine ("scene " + level + " is not part of this project: it is empty");
			return;
		}
		GameObject camera = new GameObject ("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<Camera> ();
		if (level == 0)
			MainMenu ();
		else if (level == 1)
			LevelPicker ();
		else
			GamePlay (camera);
	}

	// An object at a place, with a box that a click or a ray can hit.
	static GameObject Box (string name, float x, float y, float z = 0, float width = 160, float height = 80, float depth = 1, GameObject parent = null)
	{
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, z);
		// The default size of 160 by 80 is in design-screen units, so menu buttons can be hit by
		// the screen-point rays.
		g.AddComponent<BoxCollider> ().size = new Vector3 (width, height, depth);
		// Parenting lets a panel hide its children. DrivingStyle is deactivated after Steering and
		// Tilt are placed under it.
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	static void MainMenu ()
	{
		GameObject menu = new GameObject ("MainMenu");
		// The variable is dynamic because both menu scripts are given the same field names with no
		// shared type shown. Each assignment below is resolved at run time, so a misnamed field
		// fails only when scene 0 loads.
		dynamic script = adsMenu ? menu.AddComponent<MainMenuSceneScript> () : menu.AddComponent<MainMenuSceneScript1> ();
		script.sound_touch = new AudioClip { name = "sound_touch" };
		script.Menubackground = new AudioClip { name = "Menubackground" };
		script.OnImage = new Sprite { name = "OnImage" };
		script.OffImage = new Sprite { name = "OffImage" };
		script.settings = Box ("Settings", 100, 620);
		GameObject drivingstyle = new GameObject ("DrivingStyle");
		script.drivingstyle = drivingstyle;
		script.steering = Box ("Steering", 480, 620, parent: drivingstyle);
		script.tilt = Box ("Tilt", 800, 620, parent: drivingstyle);
		drivingstyle.SetActive (false);
		GameObject music = Box ("MusicButton", 100, 500);
		music.AddComponent<SpriteRenderer> ().sprite = script.OffImage;
		script.MusicButton = music;
		string[] buttons = { "PlayButton", "FeedbackButton", "MoreButton", "TopappsButton", "LeaderBoard" };
		// PlayButton (i = 0) sits at (640,360). The rest form a column at x 1180 with y = 740 -
		// 120i: Feedback 620, More 500, Topapps 380, LeaderBoard 260.
		for (int i = 0; i < buttons.Length; i++)
			Box (buttons [i], i == 0 ? 640 : 1180, i == 0 ? 360 : 740 - 120 * i).AddComponent<Button> ();
	}

	static void LevelPicker ()
	{
		GameObject picker = new GameObject ("LevelSelection");
		picker.AddComponent<AudioSource> ();
		LevelSelectionSceneScript script = picker.AddComponent<LevelSelectionSceneScript> ();
		script.sound_touch = new AudioClip { name = "sound_touch" };
		script.LevelPictures = new GameObject[20];
		script.Locks = new GameObject[20];
		// The twenty pictures form a 5-by-4 grid, with column i%5 and row i/5. For example, i = 7
		// lands at (240+400, 560-140) = (640,420).
		for (int i = 0; i < 20; i++) {
			script.LevelPictures [i] = Box ("Level" + (i + 1), 240 + 200 * (i % 5), 560 - 140 * (i / 5), 0, 160, 100);
			// A lock lies over its picture with no collider, so a click falls through to the picture.
			script.Locks [i] = new GameObject ("Lock" + (i + 1));
			script.Locks [i].transform.position = script.LevelPictures [i].transform.position;
			script.Locks [i].SetActive (false);
		}
		script.levelLockedDialogue = new GameObject ("LevelLockedDialogue");
		Box ("CloseDialogue", 640, 40, parent: script.levelLockedDialogue);
		// The dialog starts hidden, along with the CloseDialogue box under it.
		script.levelLockedDialogue.SetActive (false);
		script.Backbutton = Box ("Back", 80, 660);
		script.loading = new GameObject ("Loading");
		script.loading.SetActive (false);
		script.VideoButton = Box ("VideoButton", 1200, 660);
		script.VideoButton.AddComponent<DialogButton> ();
	}

	static void GamePlay (GameObject camera)
	{
		// Taffic sits on the camera, so Show prints its condition on the camera's line.
		camera.AddComponent<Taffic> ();
		GameObject gamePlay = new GameObject ("GamePlay");
		gamePlay.tag = "GamePlay";
		gamePlay.AddComponent<GamePlayScript> ();
		gamePlay.AddComponent<GameTimer> ();
		GameObject light = new GameObject ("Light");
		light.AddComponent<Light> ();
		light.AddComponent<Lightcontrol> ();
		// Cars on lanes along +z: a clear road, one that meets an object tagged "destroy", one that
		// drives through a trigger beside its rays, and, last, one that meets a "Collider" block.
		string[] cars = { "CarClear", "CarToDestroy", "CarThroughTrigger", "CarBlocked" };
		for (int i = 0; i < cars.Length; i++)
			Box (cars [i], 10 * i, 0, 0, 2, 1, 2).AddComponent<Movement> ();
		Box ("DestroyZone", 10, 0, 20, 2, 1, 1).tag = "destroy";
		// With width 1.4, the trigger spans x 20.8 to 22.2. That is just past the 19 to 21 span of
		// CarThroughTrigger at x 20, so it stands beside that car's lane.
		Box ("Trigger", 21.5f, 0, 10, 1.4f, 1, 1).GetComponent<BoxCollider> ().isTrigger = true;
		Box ("Block", 30, 0, 20, 2, 1, 1).tag = "Collider";
	}
}
