// The host's part: loads the scene, runs a frame, then takes one line at a time from standard input:
// OBJECT METHOD [ARGS...] presses a button, wait SECONDS lets time pass, touch X Y holds the pointer.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scene.Load ();
Engine.RunFrame (0.1f);
Console.WriteLine (Scene.Describe ());
string line;
while ((line = Console.ReadLine ()) != null) {
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	try {
		if (words.Length == 3 && words [0] == "touch") {
			Input.mousePosition = new Vector3 (float.Parse (words [1]), float.Parse (words [2]), 0);
			Input.mouseHeld = true;
		} else if (words.Length == 2 && words [0] == "wait") {
			Scene.Wait (float.Parse (words [1]));
		} else if (words.Length >= 2) {
			Press (words [0], words [1], words.Skip (2).ToArray ());
		} else {
			throw new ArgumentException ("expected OBJECT METHOD [ARGS...], wait SECONDS or touch X Y");
		}
		Engine.RunFrame (0.1f);
		Console.WriteLine (Scene.Describe ());
	} catch (Exception e) {
		Console.WriteLine ("Bad line: " + e.Message);
	}
	Input.mouseHeld = false;
}

// Calls the public method of that name and argument count on a component of the object, as a button would.
static void Press (string objectName, string methodName, string[] args)
{
	GameObject target = Engine.scene.Find (o => o.name == objectName) ?? throw new ArgumentException ("no object " + objectName);
	foreach (Component c in target.GetComponents<Component> ()) {
		foreach (MethodInfo m in c.GetType ().GetMethods ()) {
			ParameterInfo[] ps = m.GetParameters ();
			bool takesArray = ps.Length > 0 && ps [ps.Length - 1].ParameterType == typeof (int[]);
			if (m.Name == methodName && (takesArray ? args.Length >= ps.Length - 1 : args.Length <= ps.Length && args.Length >= ps.Count (p => !p.IsOptional))) {
				m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, ps.Select ((p, i) => Argument (p, args, i)).ToArray (), null);
				return;
			}
		}
	}
	throw new ArgumentException ("no public method " + methodName + " taking " + args.Length + " arguments on " + objectName);
}

static object Argument (ParameterInfo p, string[] args, int i)
{
	if (p.ParameterType == typeof (int[])) {
		return args.Skip (i).Select (int.Parse).ToArray ();
	}
	if (i >= args.Length) {
		return p.DefaultValue;
	}
	if (p.ParameterType == typeof (AudioClip)) {
		return Resources.LoadAll ("Sounds").FirstOrDefault (s => s.name == args [i]) ?? throw new ArgumentException ("no sound " + args [i]);
	}
	return Convert.ChangeType (args [i], p.ParameterType);
}
