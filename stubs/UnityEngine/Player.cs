// Stand-in for the Unity 4 player loop: the build's scenes by index, the frame with its life cycle
// (Awake, Start, Update, Invoke, coroutines, OnGUI) and the scene load at the end of a frame. The host
// (example/) registers the scenes, sets the input and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		class Invocation { public MonoBehaviour target; public string method; public double due; public float repeat; }
		class Routine { public MonoBehaviour owner; public IEnumerator steps; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		internal static int pendingLevel = -1;

		/// <summary>Set by Application.Quit.</summary>
		public static bool quit { get; internal set; }

		public static IEnumerable<GameObject> sceneObjects { get { return objects; } }

		/// <summary>Starts the player afresh: no scene, time at 0, PlayerPrefs read from prefsFile (null: the default file).</summary>
		public static void Reset(string prefsFile)
		{
			Unload();
			scenes.Clear();
			quit = false;
			pendingLevel = -1;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Open(prefsFile);
		}

		public static void Register(int buildIndex, Action createObjects)
		{
			scenes[buildIndex] = createObjects;
		}

		/// <summary>Replaces the scene by the one registered for that index; Awake runs once all its objects are made.
		/// An index not in the build is logged and the scene stays.</summary>
		public static void Load(int buildIndex)
		{
			if (!scenes.ContainsKey(buildIndex))
			{
				Debug.Log("Level '" + buildIndex + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			Unload();
			Application.loadedLevel = buildIndex;
			building = true;
			try { scenes[buildIndex](); }
			finally { building = false; }
			foreach (GameObject o in objects.ToList())
				if (o.transform.parent == null)
					Awaken(o);
		}

		static void Unload()
		{
			foreach (GameObject o in objects)
			{
				o.destroyed = true;
				foreach (Component c in o.components) c.destroyed = true;
			}
			objects.Clear();
			invocations.Clear();
			routines.Clear();
		}

		/// <summary>One frame of 1/60 s of game time, scaled by Time.timeScale.</summary>
		public static void Frame()
		{
			Time.Step();
			List<MonoBehaviour> scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in scripts)
				if (Live(b) && !b.started)
				{
					b.started = true;
					Send(b, "Start", null);
				}
			foreach (MonoBehaviour b in scripts)
				if (Live(b) && b.started)
					Send(b, "Update", null);
			RunInvocations();
			RunRoutines();
			scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.started).ToList();
			// A click is an event pass of its own before the repaint pass, as Unity's OnGUI has it.
			if (Input.GetMouseButtonUp(0))
				GUIPass(scripts, true);
			GUIPass(scripts, false);
			Input.EndFrame();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
		}

		static void GUIPass(List<MonoBehaviour> scripts, bool click)
		{
			GUI.BeginPass(click);
			foreach (MonoBehaviour b in scripts)
				if (Live(b))
					Send(b, "OnGUI", null);
			GUI.EndPass();
		}

		static bool Live(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static void Awaken(GameObject o)
		{
			if (building || !o.activeInHierarchy)
				return;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
				if (!b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake", null);
				}
			foreach (Transform child in o.transform.children.ToList())
				Awaken(child.gameObject);
		}

		/// <summary>Calls a script's message method, public or private, as Unity does; an exception is logged and the frame goes on.</summary>
		internal static void Send(MonoBehaviour target, string method, object argument)
		{
			Type type = target.GetType();
			MethodInfo m;
			if (!methods.TryGetValue((type, method), out m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
				methods[(type, method)] = m;
			}
			if (m == null)
				return;
			try
			{
				object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { argument });
				if (result is IEnumerator)
					StartCoroutine(target, (IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + type.Name + "." + method + ")");
			}
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeatRate)
		{
			invocations.Add(new Invocation { target = target, method = method, due = Time.timeAsDouble + time, repeat = repeatRate });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invocations.RemoveAll(i => i.target == target && i.method == method);
		}

		static void RunInvocations()
		{
			foreach (Invocation i in invocations.ToList())
			{
				while (i.due <= Time.timeAsDouble && invocations.Contains(i))
				{
					if (i.repeat > 0) i.due += i.repeat;
					else invocations.Remove(i);
					Send(i.target, i.method, null);
				}
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			if (Step(r))
				routines.Add(r);
		}

		/// <summary>Resumes each coroutine once a frame; one that waits on a WWW resumes when the request is done.</summary>
		static void RunRoutines()
		{
			foreach (Routine r in routines.ToList())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy || !Step(r))
					routines.Remove(r);
			}
		}

		static bool Step(Routine r)
		{
			try
			{
				WWW request = r.steps.Current as WWW;
				if (request != null)
					request.Wait();
				return r.steps.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log(e.GetType().Name + ": " + e.Message + " (" + r.owner.GetType().Name + " coroutine)");
				return false;
			}
		}
	}
}
