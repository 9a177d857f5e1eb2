// Stand-in for the Unity engine: the player loop, scene loading and triggers that the engine runs,
// driven by a host that names the scenes and builds them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The scenes in build order, and what builds a scene by name.</summary>
		public static string[] Scenes = new string[0];
		public static Action<string> Build;

		/// <summary>The objects of the loaded scene.</summary>
		public static readonly List<GameObject> Objects = new List<GameObject>();

		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static string toLoad;
		static readonly List<Routine> routines = new List<Routine>();
		internal static double now;
		static int frame;

		/// <summary>A coroutine, or an Invoke when body is null.</summary>
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string method;
			public double due;
			public float repeat = -1;
			public int frame = Engine.frame;
		}

		public static void Load(string scene)
		{
			foreach (MonoBehaviour b in Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
				Send(b, "OnDestroy");
			Objects.Clear();
			routines.Clear();
			Application.loadedLevel = Array.IndexOf(Scenes, scene);
			Application.loadedLevelName = scene;
			Build(scene);
		}

		/// <summary>Runs one frame of that many seconds, then the scene load it asked for.</summary>
		public static void Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour b in Live().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (MonoBehaviour b in Live())
				Send(b, "Update");
			foreach (Routine r in routines.ToList().Where(r => r.frame < frame && now >= r.due))
			{
				if (r.body != null)
				{
					Step(r);
					continue;
				}
				Send(r.owner, r.method);
				if (r.repeat < 0)
					routines.Remove(r);
				else
					r.due += r.repeat;
			}
			pressed.Clear();
			if (toLoad != null)
			{
				string scene = toLoad;
				toLoad = null;
				Load(scene);
			}
		}

		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		public static void Trigger(GameObject target, Collider2D other)
		{
			foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
				Send(b, "OnTriggerEnter2D", other);
		}

		static List<MonoBehaviour> Live()
		{
			return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		internal static void Start(Routine r)
		{
			routines.Add(r);
			if (r.body != null)
				Step(r);
		}

		static void Step(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.due = now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
		}

		/// <summary>Calls a script's method by name whatever its access, as the engine does.</summary>
		internal static object Send(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
		}
	}
}
