// The example host: plays Unity's part and no more. It builds each scene's objects in code, runs frames,
// and takes a player's typed input, one command a line, from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.UI;

public partial class Host
{
	/// <summary>
	/// One entry per button: the object whose activity makes it exist, an optional lock that blocks
	/// it while active, the name typed after click, and its action; the first usable entry of a
	/// name wins.
	/// </summary>
	readonly List<(GameObject owner, GameObject cover, string name, Action call)> buttons = new List<(GameObject, GameObject, string, Action)> ();

	public static void Main ()
	{
		var host = new Host ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			host.Run (line);
	}

	public Host ()
	{
		// Engine is used through static members, so each host resets it before setting the build
		// hook and loading scene 0; Step then gives that scene a frame before any command is read.
		Engine.Reset ();
		Engine.build = Build;
		Engine.Load (0);
		Step ();
	}

	public void Run (string line)
	{
		// Only the first word is split off, so an argument may hold spaces; a blank line does
		// nothing.
		var words = line.Trim ().Split (' ', 2);
		var arg = words.Length > 1 ? words [1].Trim () : "";
		// Commands ending in break get one frame afterwards; those that return, including wait and
		// any bad input, don't, so wait runs exactly its own frames.
		switch (words [0]) {
		case "":
			return;
		case "click":
			// No match yields the default tuple, whose call is null; a button counts only while
			// its owner is active and any lock is inactive, so Low can't be clicked from the main
			// menu.
			var button = buttons.FirstOrDefault (b => b.name == arg && b.owner.activeInHierarchy && (b.cover is null || !b.cover.activeInHierarchy));
			if (button.call == null) {
				Console.WriteLine (arg + " can't be clicked");
				return;
			}
			button.call ();
			break;
		case "wait":
			if (!float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
				goto default;
			// At 30 frames a second, wait 0.5 runs 15 frames, wait 2.1 runs 63 and wait 0.01
			// rounds to none.
			for (var frames = (int)Math.Round (seconds * 30); frames > 0; frames--)
				Step ();
			return;
		case "show":
			Show (arg);
			return;
		case "hold":
			// Only active objects placed directly under ButtonWalaCanvas can be held; held is a
			// set, so a second hold of the same name changes nothing.
			if (!Engine.scene.Any (g => g.name == arg && g.activeInHierarchy && g.transform.parent?.gameObject.name == "ButtonWalaCanvas")) {
				Console.WriteLine (arg + " is not on screen");
				return;
			}
			InputManager.held.Add (arg);
			break;
		case "release":
			InputManager.held.Remove (arg);
			break;
		case "tilt":
			if (!float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var x))
				goto default;
			Input.acceleration = new Vector3 (x, 0, 0);
			break;
		case "touch":
		case "leave":
			var character = GameObject.FindGameObjectWithTag ("Character");
			var other = GameObject.FindGameObjectWithTag (arg);
			if (character is null || other is null) {
				Console.WriteLine ("nothing tagged " + arg + " to meet");
				return;
			}
			if (words [0] == "leave") {
				Engine.Send (character.GetComponent<CharacterMovement> ().CollisionDetector, "OnTriggerExit", other.GetComponent<Collider> ());
				break;
			}
			// touch plays a meeting from both sides: the other object gets a trigger entry with
			// the Player-tagged collider and a collision from the character, then the character
			// gets a trigger entry with the other's collider.
			Engine.Send (other, "OnTriggerEnter", GameObject.FindGameObjectWithTag ("Player").GetComponent<Collider> ());
			Engine.Send (other, "OnCollisionEnter", new Collision (character));
			Engine.Send (character, "OnTriggerEnter", other.GetComponent<Collider> ());
			break;
		default:
			Console.WriteLine ("commands: click NAME, wait SECONDS, show [NAME], hold NAME, release NAME, tilt X, touch TAG, leave TAG");
			return;
		}
		Step ();
	}

	// A frame; a scene that it loads gets its first frame too.
	static void Step ()
	{
		if (Engine.Frame ())
			Engine.Frame ();
	}

	void Show (string name)
	{
		if (name == "") {
			var active = Engine.scene.Where (g => g.activeInHierarchy).ToList ();
			Console.WriteLine ($"scene {Application.loadedLevel} {Application.loadedLevelName}");
			Console.WriteLine ("active: " + string.Join (", ", active.Select (g => g.name)));
			foreach (var g in active.Where (g => g.GetComponent<Text> () != null))
				Console.WriteLine ($"text {g.name}: {g.GetComponent<Text> ().text}");
			foreach (var label in Engine.labels)
				Console.WriteLine ("label: " + label);
			return;
		}
		var o = Engine.scene.FirstOrDefault (g => g.name == name);
		if (o is null) {
			Console.WriteLine (name + " is not in the scene");
			return;
		}
		Console.WriteLine ($"{name} active={o.activeInHierarchy} position={o.transform.position} rotation={o.transform.eulerAngles}");
		// Cases are tried in order, so Image must come before Behaviour, its base class; an Image
		// whose alpha is 0.5 prints alpha=0.50.
		foreach (var c in o.components.Skip (1))
			Console.WriteLine ("  " + c.GetType ().Name + c switch {
				Image i => $" alpha={i.color.a.ToString ("0.00", CultureInfo.InvariantCulture)}",
				Animator a => " " + string.Join (" ", a.bools.Select (b => b.Key + "=" + b.Value)),
				Behaviour b => b.enabled ? " enabled" : " disabled",
				Renderer r => " offset=" + r.material.mainTextureOffset,
				Rigidbody r => " velocity=" + r.velocity,
				_ => ""
			});
	}

	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var g = new GameObject (name) { activeSelf = active, tag = tag };
		g.transform.parent = parent?.transform;
		return g;
	}

	static T Add<T> (string name, GameObject parent = null) where T : Component, new() => Obj (name, parent).AddComponent<T> ();

	/// <summary>A prefab or resource: an object kept out of the scene.</summary>
	static GameObject Prefab (string name)
	{
		var g = Obj (name);
		g.AddComponent<Destroyer> ();
		// The new object is in Engine.scene, so it is taken out again, which keeps it from being
		// found or shown.
		Engine.scene.Remove (g);
		return g;
	}

	/// <summary>On-screen buttons on owner, each calling the public method of that name; cover is a lock over them.</summary>
	void Buttons (GameObject owner, object target, GameObject cover, params string[] names)
	{
		// The public method is found by name on target's type only at click time and called with
		// no arguments; each lambda keeps its own n.
		foreach (var n in names)
			buttons.Add ((owner, cover, n, () => target.GetType ().GetMethod (n).Invoke (target, null)));
	}
}
