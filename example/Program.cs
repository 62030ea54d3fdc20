using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using RALNEVAN.OneClickWeaponCreator;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: loads the scene named by the first argument (0 by default), then reads commands
/// from standard input, one a line (README), printing each scene load, each log line and what a
/// command returns.
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine ("scene " + scene.name + " loaded");
		Scenes.Load (args.Length > 0 ? args [0] : "0");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			try {
				Run (words [0], words.Skip (1).ToArray ());
			} catch (Exception e) {
				Console.WriteLine (e.GetType ().Name + ": " + e.Message);
			}
		}
	}

	static void Run (string command, string[] args) {
		switch (command) {
		case "enter":
			Seat (args [0]).SendMessage ("OnTriggerEnter", Scenes.Get ("Character").GetComponent<Collider> ());
			break;
		case "leave":
			Seat (args [0]).SendMessage ("OnTriggerExit", Scenes.Get ("Character").GetComponent<Collider> ());
			break;
		case "on":
		case "off":
			Scenes.Get (args [0]).SetActive (command == "on");
			break;
		case "call":
			string method;
			Component owner = Owner (args [0], out method);
			MethodInfo info = owner.GetType ().GetMethod (method);
			object result = info.Invoke (owner, BindingFlags.DoNotWrapExceptions, null, args.Skip (1).Select (arg => (object)int.Parse (arg)).ToArray (), null);
			if (info.ReturnType != typeof (void)) Console.WriteLine (Format (result));
			break;
		case "click":
			Scenes.Get (args [0]).SendMessage ("OnMouseUpAsButton");
			break;
		case "key":
			Input.pressed.Add ((KeyCode)Enum.Parse (typeof (KeyCode), args [0]));
			break;
		case "frames":
			Scenes.Frames (int.Parse (args [0]));
			break;
		case "kill":
			// As the weapon kit counts a kill.
			int killed = int.Parse (args [0]);
			BasicCounters.NUM_KILLED_ENEMIES_SINCE_START += killed;
			BasicCounters.NUM_KILLED_ENEMIES_PER_SCENE += killed;
			BasicCounters.NUM_KILLED_ENEMIES_PER_WAVE += killed;
			break;
		case "set":
			string name;
			Component component = Owner (args [0], out name);
			FieldInfo field = component.GetType ().GetField (name);
			field.SetValue (component, Convert.ChangeType (args [1], field.FieldType, CultureInfo.InvariantCulture));
			break;
		case "show":
			Show (Scenes.Get (args [0]));
			break;
		case "state":
			State ();
			break;
		default:
			Console.WriteLine ("unknown command: " + command);
			break;
		}
	}

	static GameObject Seat (string car) {
		return Scenes.Get (car + "/Seat");
	}

	/// <summary>
	/// For NAME.MEMBER: the first component of object NAME that has a public member of that name.
	/// </summary>
	static Component Owner (string target, out string member) {
		string[] parts = target.Split ('.');
		member = parts [1];
		return Scenes.Get (parts [0]).GetComponents<Component> ().First (c => c.GetType ().GetMember (parts [1]).Length > 0);
	}

	/// <summary>
	/// The object's state and its components' public fields, as the engine's inspector shows them.
	/// </summary>
	static void Show (GameObject go) {
		Console.WriteLine (go.name + (go.activeSelf ? " active" : " inactive") + " at " + go.transform.position);
		foreach (Component component in go.GetComponents<Component> ()) {
			foreach (FieldInfo field in component.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				Console.WriteLine ("  " + component.GetType ().Name + "." + field.Name + " = " + Format (field.GetValue (component)));
			}
		}
	}

	/// <summary>
	/// The game's public static fields and the saved settings.
	/// </summary>
	static void State () {
		Console.WriteLine ("scene " + SceneManager.GetActiveScene ().name);
		foreach (Type type in typeof (CARS).Assembly.GetExportedTypes ()) {
			foreach (FieldInfo field in type.GetFields (BindingFlags.Public | BindingFlags.Static)) {
				if (!field.IsLiteral) Console.WriteLine (type.Name + "." + field.Name + " = " + Format (field.GetValue (null)));
			}
		}
		foreach (string key in new[] { "car", "rim" }) {
			if (PlayerPrefs.HasKey (key)) Console.WriteLine ("PlayerPrefs." + key + " = " + PlayerPrefs.GetInt (key));
		}
	}

	static string Format (object value) {
		Material material = value as Material;
		if (material) return material.name + " " + material.color + " spec " + material.GetColor ("_SpecColor");
		UnityEngine.Object engineObject = value as UnityEngine.Object;
		if (engineObject is not null) return engineObject ? engineObject.name : "destroyed";
		if (value is IEnumerable && !(value is string)) return "[" + string.Join (", ", ((IEnumerable)value).Cast<object> ().Select (Format)) + "]";
		return value == null ? "null" : value.ToString ();
	}
}
