// The host program: plays the engine's part. It builds each level the scripts expect, runs frames
// of 0.02 s of game time and delivers the taps, keys, clicks and drags typed on standard input.
// It holds no game logic: it reaches the scripts only through the engine stand-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
	// Each level's script, which goes on "Bg".
	static readonly Dictionary<int, Type> Scripts = new Dictionary<int, Type> {
		{ 0, typeof(MainMenu) },
		{ 1, typeof(LockScreen) },
		{ 2, typeof(HiddenObjects) },
		{ 4, typeof(CookingScript) },
		{ 6, typeof(Decorate) },
	};

	// Each level's buttons, as object:message; every button sends its message to "Bg".
	static readonly Dictionary<int, string> Buttons = new Dictionary<int, string> {
		{ 0, "Play:Play More:More" },
		{ 1, "HiddenObjects:HiddenObj Cooking:CookingBtn BurgerDecoration:BurgerDecoration More:More" },
		{ 2, "Dailogue:CloseDailogue StoveS:StoveCall CupboardLeftClose:CupbOpen CupboardLeftOpen:CupLeftOpen " +
			"CupboardClose:CupRightOpen PaneInCupboard:CallPane SpoonHanging:SpoonCall KetchupInCupboard:KetchupCall " +
			"MustardInCupboard:MustardCall BurgerS:Burgercall SaltInCupboard:SaltCall PepperInCupboard:PepperCall " +
			"FridgeClosed:FridgeButton FridgeOpen:frigeOnOff SaladS:SaladCall CheeseS:CheeseCall PattyS:PattyCall " +
			"Next:NextButton Home:Home Replay:Replay" },
		{ 4, "Stove:StoveOn Patty:PickPatty Salt:CallSalt Pepper:CallPepper Spoon:SpoonCallCooking Next:NextButton" },
		{ 6, "IconGreenLeafBg:GreenLeafBtn IconTomattooBg:TomattooBtn IconCucumberBg:CucumberBtn IconCheeseBg:CheesseBtn " +
			"IconOnionBg:OnionBtn IconPattyBg:PattyBtn IconMustardBg:MustardBtn IconKetchupBg:KetchupBtn " +
			"BurgerButton:FinishBurger EatButton:EatBurger Home:Home Replay:Replay Rate:Rate" },
	};

	public static void Main ()
	{
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit")
			Run (line);
	}

	// SoundController gets an object of its own; level 0 loads and one frame runs.
	public static void Start ()
	{
		Engine.Reset ();
		SceneManager.build = Build;
		SceneManager.Load (0);
		new GameObject ("SoundController").AddComponent<SoundController> ();
		Engine.Frame ();
	}

	static void Build (int level)
	{
		Type script;
		if (!Scripts.TryGetValue (level, out script)) {
			Console.WriteLine ("level " + level + " holds no script of this project: it is empty");
			return;
		}
		GameObject bg = new GameObject ("Bg");
		Component main = bg.AddComponent (script);
		// Each prefab the script leaves empty is a blank object named as its field.
		foreach (FieldInfo field in script.GetFields ().Where (f => f.FieldType == typeof(GameObject) && f.GetValue (main) == null))
			field.SetValue (main, new GameObject (field.Name));
		foreach (string pair in Buttons [level].Split (' ')) {
			string[] parts = pair.Split (':');
			tk2dButton button = new GameObject (parts [0]).AddComponent<tk2dButton> ();
			button.targetObject = bg;
			button.messageName = parts [1];
		}
	}

	// Runs one command; each that is understood runs at least one frame.
	public static void Run (string line)
	{
		string[] words = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string name = string.Join (" ", words.Skip (1));
		float[] numbers = words.Skip (1).Select (Number).ToArray ();
		KeyCode key;
		if (words [0] == "tap" && words.Length > 1)
			Tap (name);
		else if (words [0] == "key" && Enum.TryParse (name, out key) && Enum.IsDefined (key))
			Press (() => Input.held.Add (key));
		else if (words [0] == "click" && words.Length == 3 && !numbers.Contains (float.NaN))
			Press (() => Point (numbers [0], numbers [1]));
		else if (words [0] == "drag" && words.Length > 5 && !numbers.Skip (words.Length - 5).Contains (float.NaN))
			Drag (string.Join (" ", words.Skip (1).Take (words.Length - 5)), numbers.Skip (words.Length - 5).ToArray ());
		else if (words [0] == "wait" && words.Length == 2 && numbers [0] >= 0)
			Frames (Math.Max (1, (int)Math.Round (numbers [0] / Time.deltaTime)));
		else if (words [0] == "show" && words.Length > 1)
			Show (name);
		else
			Console.WriteLine ("unknown command: " + line.Trim ());
	}

	static float Number (string word)
	{
		float number;
		return float.TryParse (word, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : float.NaN;
	}

	static T Part<T> (GameObject obj) where T : Component
	{
		return obj.components.OfType<T> ().FirstOrDefault ();
	}

	static void Tap (string name)
	{
		GameObject obj = Engine.Live (name);
		tk2dButton button = obj == null ? null : Part<tk2dButton> (obj);
		if (button == null) {
			Console.WriteLine ("no button " + name);
			return;
		}
		button.Tap ();
		Engine.Frame ();
	}

	static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame ();
	}

	// Holds a key or the mouse button for one frame.
	static void Press (Action hold)
	{
		hold ();
		Engine.Frame ();
		Input.held.Clear ();
		Input.mousePressed = false;
	}

	static void Point (float x, float y)
	{
		Input.mousePosition = new Vector3 (x, y, 0f);
		Input.mousePressed = true;
	}

	// The pointer presses on the object, moves and lets go; the object gets a Drag if it has none.
	static void Drag (string name, float[] points)
	{
		GameObject obj = GameObject.Find (name);
		if (obj.GetComponent<Drag> () == null) {
			Drag drag = obj.AddComponent<Drag> ();
			drag.ActionDownEvent += () => Console.WriteLine ("drag down");
			drag.ActionMoveEvent += () => Console.WriteLine ("drag move");
			drag.ActionUpEvent += () => Console.WriteLine ("drag up");
		}
		Press (() => {
			Point (points [0], points [1]);
			obj.SendMessage ("OnMouseDown");
		});
		Input.mousePosition = new Vector3 (points [2], points [3], 0f);
		obj.SendMessage ("OnMouseDrag");
		Engine.Frame ();
		obj.SendMessage ("OnMouseUp");
		Engine.Frame ();
	}

	// What the screen would show of the object; "-" for a part it doesn't have.
	static void Show (string name)
	{
		GameObject obj = Engine.Live (name);
		if (obj == null) {
			Console.WriteLine ("no object " + name);
			return;
		}
		tk2dSprite sprite = Part<tk2dSprite> (obj);
		Renderer renderer = Part<Renderer> (obj);
		Collider collider = Part<Collider> (obj);
		tk2dButton button = Part<tk2dButton> (obj);
		tk2dTextMesh text = Part<tk2dTextMesh> (obj);
		Console.WriteLine (string.Format (CultureInfo.InvariantCulture,
			"{0} position {1} scale {2} sprite {3} alpha {4} order {5} collider {6} button {7} text {8}",
			name, Vector (obj.transform.position), Vector (obj.transform.localScale),
			sprite == null || sprite.spriteId < 0 ? "-" : sprite.Collection.spriteNames [sprite.spriteId],
			sprite == null ? "-" : Figure (sprite.color.a),
			renderer == null ? "-" : renderer.sortingOrder.ToString (),
			collider == null ? "-" : collider.enabled ? "on" : "off",
			button == null ? "-" : button.enabled ? "on" : "off",
			text == null ? "-" : text.text));
		Engine.Frame ();
	}

	static string Vector (Vector3 v)
	{
		return Figure (v.x) + " " + Figure (v.y) + " " + Figure (v.z);
	}

	static string Figure (float f)
	{
		return f.ToString ("0.##", CultureInfo.InvariantCulture);
	}
}
