// The start: plays the Unity player's part. It registers the build's scenes, loads scene 0 and runs
// frames at 60 a second as the commands typed on standard input ask (see README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public class Host
{
	/// <summary>
	/// Set by a touch command; Frames sends this Ended touch alone in the first frame it runs, then
	/// empties the touches, so the lift reaches scripts one frame after the last held point.
	/// </summary>
	Touch? touchEnd;

	/// <summary>
	/// Order matters: Player.Reset clears the scene table and reopens PlayerPrefs, so the scenes
	/// are registered after it, and Load(0) only logs if index 0 was not registered.
	/// </summary>
	public Host(string prefsFile = null)
	{
		Player.Reset(prefsFile);
		Scenes.Register();
		Player.Load(0);
	}

	public static void Main()
	{
		Host host = new Host();
		string line;
		while (!Player.quit && (line = Console.ReadLine()) != null)
			host.Do(line);
		// If input ends without a quit command, quit still runs, so Application.Quit saves the
		// PlayerPrefs file.
		if (!Player.quit)
			host.Do("quit");
	}

	/// <summary>Runs one command line.</summary>
	public void Do(string line)
	{
		// Splits on whitespace but keeps a double-quoted run as one argument without its quotes:
		// click 0.5 "a b" gives click, 0.5 and a b.
		string[] a = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		if (a.Length == 0) return;
		try
		{
			Run(a);
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is InvalidOperationException || e is FormatException || e is ArgumentException || e is NullReferenceException)
		{
			// Missing arguments, bad numbers, a failed First lookup and unknown enum names end
			// here as one "?" line, and the session goes on.
			Console.WriteLine("? " + line + ": " + e.Message);
		}
	}

	void Run(string[] a)
	{
		switch (a[0])
		{
			// Player.Load replaces the scene at once, not at the end of a frame as
			// Application.LoadLevel does.
			case "load": Player.Load(Int(a[1])); break;
			// wait 0.5 runs round(0.5 * 60) = 30 frames.
			case "wait": Frames(Seconds(a[1])); break;
			case "click":
				// The button is held for one frame and released in the next, so GetMouseButtonUp
				// is true in the second frame and Player runs its click GUI pass there.
				Input.mousePosition = Point(a[1], a[2]);
				Input.SetMouseButton(0, true);
				Frames(1);
				Input.SetMouseButton(0, false);
				Frames(1);
				break;
			case "mouse":
				// The release is set after the last drag frame, so scripts only see the button
				// come up in the next command that runs frames.
				Drag(a, (p, i, n) => { Input.mousePosition = p; Input.SetMouseButton(0, true); });
				Input.SetMouseButton(0, false);
				break;
			case "touch":
				// last starts at the first point; the first sample is Began, and later ones are
				// Moved only if they moved more than 0.01 pixels from the sample before, else
				// Stationary.
				Vector2 last = Point(a[1], a[2]);
				Drag(a, (p, i, n) =>
				{
					Input.touches = new[] { new Touch { fingerId = 0, position = p, phase = i == 0 ? TouchPhase.Began : Vector2.Distance(p, last) > 0.01f ? TouchPhase.Moved : TouchPhase.Stationary } };
					last = p;
				});
				touchEnd = new Touch { fingerId = 0, position = last, phase = TouchPhase.Ended };
				break;
			case "key":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), a[1]);
				Input.SetKey(key, true);
				// key W 1 holds W for 60 frames; a time that rounds to 0 sets and clears the key
				// with no frame between.
				Frames(Seconds(a[2]));
				Input.SetKey(key, false);
				break;
			// Contact is simulated by sending the message straight to the first object; no physics
			// decides it.
			case "enter": Find(a[1]).SendMessage("OnTriggerEnter", Find(a[2]).GetComponent<Collider>()); break;
			case "exit": Find(a[1]).SendMessage("OnTriggerExit", Find(a[2]).GetComponent<Collider>()); break;
			case "hit": Find(a[1]).SendMessage("OnCollisionEnter", new Collision(Find(a[2]).GetComponent<Collider>())); break;
			case "set": Set(Find(a[1]), a[2], a[3]); break;
			case "call": Call(Find(a[1]), a[2], a.Skip(3).ToArray()); break;
			case "pref": PlayerPrefs.SetInt(a[1], Int(a[2])); break;
			case "show": Show(Find(a[1])); break;
			case "gui": foreach (string d in GUI.drawn) Console.WriteLine(d); break;
			case "prefs": foreach (var p in PlayerPrefs.all) Console.WriteLine(p.Key + " = " + p.Value); break;
			case "quit": Application.Quit(); break;
			default: Console.WriteLine("? unknown command " + a[0]); break;
		}
	}

	/// <summary>Runs n frames; a touch lifted by the command before ends in the first of them.</summary>
	void Frames(int n)
	{
		// Stops early once a script quits, skipping the rest of the command's frames.
		for (int i = 0; i < n && !Player.quit; i++)
		{
			if (touchEnd != null)
				Input.touches = new[] { touchEnd.Value };
			Player.Frame();
			if (touchEnd != null)
			{
				Input.touches = new Touch[0];
				touchEnd = null;
			}
		}
	}

	/// <summary>A frame per 1/60 s from the first point to the second; the release lands in the next frame run.</summary>
	void Drag(string[] a, Action<Vector2, int, int> hold)
	{
		Vector2 from = Point(a[1], a[2]), to = Point(a[3], a[4]);
		// At least one frame: a time of 0 gives one sample at the end point (t = 1). With 0.5 s, n
		// = 30 and t runs 0, 1/29 … 1, so both ends are hit.
		int n = Math.Max(1, Seconds(a[5]));
		for (int i = 0; i < n; i++)
		{
			float t = n == 1 ? 1 : (float)i / (n - 1);
			hold(from + new Vector2((to.x - from.x) * t, (to.y - from.y) * t), i, n);
			Frames(1);
		}
	}

	static int Int(string s) { return int.Parse(s, CultureInfo.InvariantCulture); }
	static int Seconds(string s) { return (int)Math.Round(double.Parse(s, CultureInfo.InvariantCulture) * 60); }

	/// <summary>X, Y as fractions of the screen from the top left, to screen pixels from the bottom left.</summary>
	static Vector2 Point(string x, string y)
	{
		// x 0.5, y 0.25 on the 1280x720 screen gives (640, 540).
		return new Vector2(float.Parse(x, CultureInfo.InvariantCulture) * Screen.width, (1 - float.Parse(y, CultureInfo.InvariantCulture)) * Screen.height);
	}

	/// <summary>An object by name (the active one first), or by a path of names such as "traffic car 1/sensor".</summary>
	public static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		// OrderBy puts active objects (key false) first and keeps scene order within each group;
		// later names are looked up only among children.
		GameObject o = Player.sceneObjects.Where(g => g.name == names[0]).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
		foreach (string n in names.Skip(1))
			o = o == null || o.transform.FindChild(n) == null ? null : o.transform.FindChild(n).gameObject;
		if (o == null) throw new ArgumentException("no object " + path);
		return o;
	}

	/// <summary>Sets a component's public field or property, as the inspector would: set Bus timer.time_scene 5.</summary>
	static void Set(GameObject o, string member, string value)
	{
		string[] p = member.Split('.');
		// Matches the short type name, and the first match wins; no match throws
		// InvalidOperationException.
		Component c = o.GetComponents<Component>().First(x => x.GetType().Name == p[0]);
		FieldInfo f = c.GetType().GetField(p[1]);
		// A field wins over a property of the same name; with neither, q is null and the next line
		// throws NullReferenceException, which Do reports.
		PropertyInfo q = f == null ? c.GetType().GetProperty(p[1]) : null;
		object v = Value(f != null ? f.FieldType : q.PropertyType, value);
		if (f != null) f.SetValue(c, v);
		else q.SetValue(c, v);
	}

	/// <summary>Calls a component's public method and prints what it returns: call DB DB.POST URL key=value&amp;key=value.</summary>
	static void Call(GameObject o, string member, string[] args)
	{
		string[] p = member.Split('.');
		Component c = o.GetComponents<Component>().First(x => x.GetType().Name == p[0]);
		// Overloads are told apart only by parameter count.
		MethodInfo m = c.GetType().GetMethods().First(x => x.Name == p[1] && x.GetParameters().Length == args.Length);
		try
		{
			// Each text argument is converted to its parameter's type; a throw inside the method
			// is logged as Player logs script errors.
			object r = m.Invoke(c, m.GetParameters().Select((q, i) => Value(q.ParameterType, args[i])).ToArray());
			if (m.ReturnType != typeof(void)) Console.WriteLine(Text(r));
		}
		catch (TargetInvocationException e)
		{
			Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + c.GetType().Name + "." + m.Name + ")");
		}
	}

	/// <summary>A value of the type from its text; a Dictionary&lt;string,string&gt; is written key=value&amp;key=value.</summary>
	static object Value(Type t, string value)
	{
		if (t == typeof(Dictionary<string, string>))
			return value.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(kv => kv.Split('=', 2)).ToDictionary(kv => kv[0], kv => kv.Length > 1 ? kv[1] : "");
		return t.IsEnum ? Enum.Parse(t, value) : Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
	}

	static void Show(GameObject o)
	{
		Console.WriteLine(o.name + ": active " + o.activeSelf + ", in hierarchy " + o.activeInHierarchy + ", tag " + o.tag + ", position " + o.transform.position + ", rotation " + o.transform.rotation);
		foreach (Component c in o.GetComponents<Component>().Skip(1))
		{
			Type t = c.GetType();
			// Indexers and properties declared on Component or UnityEngine.Object are left out, so
			// only the script's own state is listed.
			var state = t.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + " " + Text(f.GetValue(c)))
				.Concat(t.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(q => q.DeclaringType != typeof(Component) && q.DeclaringType != typeof(UnityEngine.Object) && q.GetIndexParameters().Length == 0).Select(q => q.Name + " " + Text(q.GetValue(c))));
			Console.WriteLine("  " + t.Name + ": " + string.Join(", ", state));
			// Static fields declared on the type, private ones too; constants and auto-property
			// backing fields, whose names contain '<', are skipped.
			var statics = t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral && !f.Name.Contains('<')).Select(f => f.Name + " " + Text(f.GetValue(null)));
			if (statics.Any())
				Console.WriteLine("  " + t.Name + " static: " + string.Join(", ", statics));
		}
	}

	static string Text(object v)
	{
		if (v == null) return "null";
		// 2.5f prints 2.5 and 1/3f prints 0.333.
		if (v is float) return ((float)v).ToString("0.###", CultureInfo.InvariantCulture);
		if (v is string) return "\"" + v + "\"";
		// Strings and dictionaries are enumerable too, so they are tested before IEnumerable.
		if (v is IDictionary) return "{" + string.Join(", ", ((IDictionary)v).Keys.Cast<object>().Select(k => k + ": " + Text(((IDictionary)v)[k]))) + "}";
		if (v is IEnumerable) return "[" + string.Join(", ", ((IEnumerable)v).Cast<object>().Select(Text)) + "]";
		return v.ToString();
	}
}
