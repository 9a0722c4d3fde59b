/*
 * Drives the game from text. Main calls Start, which resets the engine, registers the scenes,
 * loads scene 0 and runs 50 frames. It then passes each line of standard input to Run until the
 * input ends or the game quits. Run splits a line into words and Do dispatches on the first word.
 * The object commands look their target up by name, then by tag, and then send an engine message,
 * call a method or move a rect. A command that throws is printed as cannot do, and the loop goes
 * on.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The start: registers the build list, loads the menu, runs a second of frames, then does what
/// each line of standard input says, as the engine and a player's finger would.
/// </summary>
public static class Host
{
	public static void Main ()
	{
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Start ()
	{
		Engine.Reset ();
		Scenes.Register ();
		Engine.Load (0);
		Frames (50);
	}

	public static void Run (string line)
	{
		// Each match is either a quoted run or a run of non-spaces, and group 1 holds the text
		// inside the quotes, so click Menu "Play Game" gives the three words click, Menu and Play
		// Game.
		string[] w = Regex.Matches (line, "\"([^\"]*)\"|\\S+").Select (m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray ();
		try {
			Do (w);
		} catch (Exception) {
			Console.WriteLine ("cannot do: " + line);
		}
	}

	static void Do (string[] w)
	{
		// A blank line matches nothing, so the first word is null and the line is skipped.
		switch (w.FirstOrDefault ()) {
		case null:
			return;
		case "frames":
			Frames (int.Parse (w[1]));
			return;
		case "key":
			Engine.Key (Enum.Parse<KeyCode> (w[1]), w.Length > 2 ? int.Parse (w[2]) : 1);
			return;
		case "show":
			Show ();
			return;
		case "click":
		case "press":
		case "release":
		case "hit":
		case "enter":
		case "drag":
			break;
		default:
			Console.WriteLine ("unknown command " + w[0]);
			return;
		}
		GameObject a = Find (w[1]);
		// Only hit and enter take a second object; the other commands reuse the first, so one null
		// check covers them all, and Find has already printed the missing name.
		GameObject b = w[0] == "hit" || w[0] == "enter" ? Find (w[2]) : a;
		if (a == null || b == null)
			return;
		switch (w[0]) {
		case "click":
			Click (a, w[2], w.Skip (3).ToArray ());
			break;
		case "press":
			Engine.Send (a, "OnMouseDown", null);
			break;
		case "release":
			Engine.Send (a, "OnMouseUp", null);
			break;
		case "hit":
			Engine.Hit (a, b);
			break;
		case "enter":
			Engine.Enter (a, b);
			break;
		case "drag":
			RectTransform rect = a.GetComponent<RectTransform> ();
			// Only x is set and y is kept; the invariant culture reads -6683.5 with a point
			// whatever the machine's locale.
			rect.anchoredPosition = new Vector2 (float.Parse (w[2], CultureInfo.InvariantCulture), rect.anchoredPosition.y);
			break;
		}
	}

	static void Frames (int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame ();
	}

	static GameObject Find (string name)
	{
		GameObject go = GameObject.Find (name) ?? GameObject.FindWithTag (name);
		if (go == null)
			Console.WriteLine ("no object " + name);
		return go;
	}

	/// <summary>
	/// Calls a public method of a behaviour on the object, as a button does; words after the
	/// method's name are its arguments, and what it returns is printed.
	/// </summary>
	static void Click (GameObject go, string method, string[] args)
	{
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour> ()) {
			// The first behaviour with a public method of that name is used; an overloaded name
			// makes GetMethod throw, which Run reports as cannot do.
			MethodInfo m = mb.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
			if (m == null)
				continue;
			// Words are converted in parameter order; fewer words than parameters throws and Run
			// reports it, while extra words are ignored.
			object[] values = m.GetParameters ().Select ((p, i) => Convert.ChangeType (args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
			try {
				object result = m.Invoke (m.IsStatic ? null : mb, values);
				if (m.ReturnType != typeof (void))
					Console.WriteLine (result);
			} catch (TargetInvocationException e) {
				// An exception thrown inside the called method goes to the log on standard error,
				// not to cannot do.
				Debug.Log (e.InnerException);
			}
			return;
		}
		Console.WriteLine ("no method " + method + " on " + go.name);
	}

	static string Number (float value)
	{
		// At most two decimals and no trailing zeros: 2.456 prints 2.46 and 3 prints 3.
		return value.ToString ("0.##", CultureInfo.InvariantCulture);
	}

	public static void Show ()
	{
		Console.WriteLine ("scene " + Engine.active + " " + Engine.SceneName (Engine.active));
		foreach (GameObject go in Engine.objects.Where (o => o.activeInHierarchy))
			foreach (Component c in go.GetComponents<Component> ()) {
				if (c is UILabel label && label.enabled)
					Console.WriteLine ("label " + go.name + ": " + label.text);
				if (c is UISprite sprite && sprite.enabled)
					Console.WriteLine ("sprite " + go.name + ": " + sprite.spriteName + (sprite.fillAmount == 1f ? "" : " fill " + Number (sprite.fillAmount)));
				// A tween is listed only once it has played, and a disabled one prints stopped.
				if (c is UITweener tween && tween.played != null)
					Console.WriteLine ("tween " + go.name + ": " + (tween.enabled ? tween.played : "stopped"));
				if (c is Rigidbody2D body)
					Console.WriteLine ("body " + go.name + ": " + Number (body.transform.position.x) + " " + Number (body.transform.position.y));
			}
		foreach (string text in Engine.gui)
			Console.WriteLine ("gui: " + text);
		foreach (var pref in Engine.prefs.OrderBy (p => p.Key, StringComparer.Ordinal))
			Console.WriteLine ("prefs " + pref.Key + "=" + (pref.Value is float f ? Number (f) : pref.Value));
	}
}
