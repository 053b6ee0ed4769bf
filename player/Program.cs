// The start: does the host's part that Unity does. It builds each scene's objects with the
// project's own components, feeds typed input to the engine stand-in and runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Player
{
	/// <summary>
	/// Each entry builds one level's objects, and Build runs it after the level load has destroyed
	/// every object that is not kept. GamePlay builds nothing, so after it only kept objects such
	/// as the managers remain.
	/// </summary>
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> {
		["Splash"] = Splash,
		["Start"] = Start,
		["CategorySelection"] = CategorySelection,
		["GamePlay"] = () => { },
		["TwitterSNSTest"] = () => {
			GameObject twitter = new GameObject ("Twitter");
			twitter.AddComponent<TwitterSNSListener> ();
			twitter.AddComponent<TwitterSNSTest> ();
		},
	};

	/// <summary>
	/// Runs before Main or any test first calls Player, so every level load goes through Build,
	/// including loads that components request.
	/// </summary>
	static Player ()
	{
		Host.LevelLoaded += Build;
	}

	static void Main (string[] args)
	{
		// Without an argument the player starts at Splash.
		Boot (args.Length > 0 ? args [0] : "Splash");
		string line;
		// Stops at end of input or once Application.Quit has set Quitting. Each line runs to
		// completion, frames included, before the next line is read.
		while (!Host.Quitting && (line = Console.ReadLine ()) != null)
			Do (line);
	}

	/// <summary>Creates the managers once, as the preload scene does, then loads scene and runs its first frame.</summary>
	public static void Boot (string scene)
	{
		// The managers are kept across level loads, so a later Boot, as each test makes, finds
		// Instance already set and adds no second pair.
		if (SceneManager.Instance == null) {
			GameObject managers = new GameObject ("Managers");
			managers.AddComponent<SceneManager> ();
			managers.AddComponent<DataManager> ();
		}
		// LoadLevel only records the name. The first Step ends by destroying unkept objects and
		// building the scene through Build, and the second gives the new components Start and
		// their first Update.
		Application.LoadLevel (scene);
		Host.Step ();
		Host.Step ();
	}

	static void Build (string scene)
	{
		if (!scenes.TryGetValue (scene, out Action build)) {
			Console.WriteLine ("no scene " + scene);
			return;
		}
		Console.WriteLine ("level " + scene);
		build ();
	}

	/// <summary>Runs one command: wait S, tap NAME, down|move|up X Y, key NAME or show.</summary>
	public static void Do (string line)
	{
		// Only a line of exactly two words has an argument, so a tap with extra words falls
		// through to unknown command, and a blank line prints nothing.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words [0] : "";
		string arg = words.Length == 2 ? words [1] : null;
		if (command == "wait" && float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
			// Frames are counted from the fixed step of 1/60 s, so wait 2 runs 120 frames and wait
			// 2.5 runs 150, each also sleeping one frame's length of real time.
			for (int i = 0; i < Math.Round (seconds / Time.deltaTime); i++) {
				Host.Step ();
				Thread.Sleep (TimeSpan.FromSeconds (Time.deltaTime));
			}
		} else if (command == "tap" && arg != null) {
			GameObject target = GameObject.Find (arg);
			if (target == null) {
				Console.WriteLine ("no active object " + arg);
				return;
			}
			// Touch only marks the object, and this Step sends it OnMouseUpAsButton right after
			// the frame's Start calls.
			Host.Touch (target);
			Host.Step ();
		} else if ((command == "down" || command == "move" || command == "up") && words.Length == 3
			&& float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
			&& float.TryParse (words [2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y)) {
			// Down and move hold the pointer pressed and up releases it. Input compares with the
			// previous frame, so each command spends its own frame and a down then an up give one
			// press edge and one release edge.
			Host.Pointer (x, y, command != "up");
			Host.Step ();
		} else if (command == "key" && Enum.TryParse (arg, out KeyCode key)) {
			Host.Key (key);
			Host.Step ();
		} else if (command == "show" && words.Length == 1) {
			Show ();
		} else if (words.Length > 0) {
			Console.WriteLine ("unknown command: " + line);
		}
	}

	static void Show ()
	{
		// Prints active objects in creation order with world position, Y rotation and X scale,
		// then sprite, text and the game's own string fields.
		foreach (GameObject o in Host.Objects.Where (o => o.activeSelf)) {
			Transform t = o.transform;
			string line = string.Format (CultureInfo.InvariantCulture, "{0}: position ({1:0.###}, {2:0.###}, {3:0.###}) rotation {4:0.###} scale {5:0.###}",
				o.name, t.position.x, t.position.y, t.position.z, t.localRotation.eulerAngles.y, t.localScale.x);
			SpriteRenderer renderer = o.GetComponent<SpriteRenderer> ();
			if (renderer != null) {
				Sprite sprite = renderer.sprite;
				// Sprites loaded from Resources carry their file's name, while others have none
				// and show their texture's size instead, e.g. 64x32.
				line += " sprite " + (sprite == null ? "none" : sprite.name ?? sprite.texture.width + "x" + sprite.texture.height)
					+ " alpha " + renderer.color.a.ToString ("0.###", CultureInfo.InvariantCulture);
			}
			TextMesh text = o.GetComponent<TextMesh> ();
			if (text != null)
				line += " text \"" + text.text + "\" alpha " + text.color.a.ToString ("0.###", CultureInfo.InvariantCulture);
			// Only components from the game's assembly, the one holding DataHolder, are read, and
			// only their public string fields, e.g. fileName=chineseOne.
			foreach (MonoBehaviour own in o.GetComponents<MonoBehaviour> ().Where (b => b.GetType ().Assembly == typeof (DataHolder).Assembly))
				foreach (FieldInfo field in own.GetType ().GetFields ().Where (f => f.FieldType == typeof (string)))
					line += " " + field.Name + "=" + field.GetValue (own);
			Console.WriteLine (line);
		}
	}

	static GameObject WithSprite (string name, string tag = "Untagged")
	{
		GameObject o = new GameObject (name) { tag = tag };
		o.AddComponent<SpriteRenderer> ();
		return o;
	}

	/// <summary>
	/// The Button is what lets the tap command reach the object through OnMouseUpAsButton.
	/// </summary>
	static GameObject Touchable (string name, string tag = "Untagged")
	{
		GameObject o = WithSprite (name, tag);
		o.AddComponent<Button> ();
		return o;
	}

	static void Splash ()
	{
		SplashAnim anim = new GameObject ("Splash").AddComponent<SplashAnim> ();
		anim.gObjs = Enumerable.Range (1, 6).Select (i => WithSprite ("Piece" + i)).ToArray ();
		GameObject backdrop = WithSprite ("Backdrop");
		// Backdrop and Title start fully transparent, and the splash test expects both at alpha 1
		// after 4.5 seconds.
		backdrop.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		GameObject title = new GameObject ("Title");
		title.AddComponent<TextMesh> ().color = new Color (1, 1, 1, 0);
		anim.gObjFade = new[] { backdrop, title };
		anim.frameDuration = 10;
		anim.endScale = 1;
	}

	static void Start ()
	{
		GameObject button = Touchable ("StartButton");
		new GameObject ("StartApp").AddComponent<StartApp> ().start = button;
	}

	static void CategorySelection ()
	{
		GameObject camera = new GameObject ("Main Camera");
		camera.AddComponent<CameraScroller> ().otherCam = camera.AddComponent<Camera> ();
		// A default Quaternion here holds all angles at 0. With Y set to 90, every category button
		// starts edge-on, and the tests expect each back at 0 after 2 seconds; being a struct,
		// each button gets its own copy.
		Quaternion turned = default;
		turned.eulerAngles = new Vector3 (0, 90, 0);
		GameObject[] buttons = Enumerable.Range (1, 10).Select (i => {
			GameObject button = Touchable ("Category" + i, "Buttons");
			button.AddComponent<PivotRotator> ();
			button.transform.localRotation = turned;
			return button;
		}).ToArray ();
		GameObject[] images = Enumerable.Range (1, 5).Select (i => {
			GameObject image = Touchable ("Image" + i, "Images");
			image.AddComponent<PivotRotator> ().endScale = 1;
			image.AddComponent<DataHolder> ();
			image.AddComponent<SpriteSetter> ();
			// Images start at scale 0, and the tests expect them at 1 once the scene has run 2
			// seconds.
			image.transform.localScale = new Vector3 (0, 0, 0);
			return image;
		}).ToArray ();
		RotationHandler handler = new GameObject ("RotationHandler").AddComponent<RotationHandler> ();
		handler.buttons = buttons;
		handler.images = images;
		handler.menuButt = Touchable ("Menu");
		handler.imageCategories = new GameObject ("ImageCategories");
		// ImageCategories starts 10 units up, and the tests expect it at or below 0 after 2
		// seconds.
		handler.imageCategories.transform.position = new Vector3 (0, 10, 0);
		handler.category = new GameObject ("Category").AddComponent<TextMesh> ();
	}
}
