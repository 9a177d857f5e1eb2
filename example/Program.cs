/*
 * Loads the scene named by the first argument, or the black stage-select map, then reads standard
 * input a line at a time until it ends. The first word of each line picks an action on Engine:
 * running frames, pressing a key, calling a script method, entering a trigger zone, setting a
 * static field, or listing the active objects. A command that throws has its message printed, and
 * the loop goes on with the next line.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The example host: plays the engine's part on the engine stand-in, from commands typed one a line.
Scenes.Load(args.Length > 0 ? args[0] : "02_StageSelect_Black");
for (string line; (line = Console.ReadLine()) != null; )
{
	// Empty entries are dropped, so a blank line gives an empty array; FirstOrDefault is then
	// null, no case matches, and the default branch reports it.
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	try
	{
		switch (w.FirstOrDefault())
		{
			case "wait":
				// The invariant culture makes "0.5" parse with a dot in any locale; "wait 1" runs
				// 60 frames.
				Scenes.Wait(float.Parse(w[1], CultureInfo.InvariantCulture));
				break;
			case "key":
				Engine.Press(Enum.Parse<KeyCode>(w[1]));
				// Engine.Frame clears the pressed keys at its end, so a key is down for exactly
				// this one frame.
				Engine.Frame(1f / 60);
				break;
			case "click":
				// GetMethod with only a name finds public methods alone, so "click
				// StageSelectMgr_Black OnButtonStageSelectButtons 3" reaches the first script on
				// that object that declares the handler.
				MonoBehaviour script = GameObject.Find(w[1])?.GetComponents<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(w[2]) != null);
				if (script == null)
					Console.WriteLine("no " + w[1] + " with " + w[2]);
				else
					script.GetType().GetMethod(w[2]).Invoke(script, w.Length > 3 ? new object[] { int.Parse(w[3]) } : null);
				break;
			case "enter":
				GameObject zone = GameObject.Find(w[1]), player = GameObject.Find("Player");
				if (zone == null || player == null)
					Console.WriteLine("no " + w[1] + " or Player");
				else
				{
					// The player is moved onto the zone first, then the zone's scripts get
					// OnTriggerEnter2D with the player's first Collider2D.
					player.transform.position = zone.transform.position;
					Engine.Trigger(zone, player.GetComponents<Collider2D>()[0]);
				}
				break;
			case "set":
				string[] cf = w[1].Split('.');
				// "set Parameter.isVibe false" looks the type up in the assembly holding
				// Parameter, takes a public or private static field, and converts the text to that
				// field's type.
				FieldInfo field = typeof(Parameter).Assembly.GetType(cf[0])?.GetField(cf[1], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
				if (field == null)
					Console.WriteLine("no field " + w[1]);
				else
					field.SetValue(null, Convert.ChangeType(w[2], field.FieldType));
				break;
			case "show":
				Console.WriteLine($"{Application.loadedLevelName} ({Application.loadedLevel}) timeScale {Time.timeScale}");
				foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
				{
					string s = $"  {o.name} {o.transform.position} [{string.Join(", ", o.GetComponents<MonoBehaviour>().Select(b => b.GetType().Name))}]";
					foreach (Image i in o.GetComponents<Image>())
						s += " image " + (i.enabled ? "on" : "off");
					foreach (Text t in o.GetComponents<Text>())
						s += $" text \"{t.text}\"";
					foreach (AudioSource a in o.GetComponents<AudioSource>())
						s += $" audio {a.clip?.name} loop {a.loop} volume {a.volume} " + (a.isPlaying ? "playing" : "stopped");
					Console.WriteLine(s);
				}
				break;
			default:
				Console.WriteLine("no command " + line);
				break;
		}
	}
	catch (Exception e)
	{
		// Reflection's Invoke wraps a script's exception in another one, so the inner message is
		// the script's own.
		Console.WriteLine(line + ": " + (e.InnerException ?? e).Message);
	}
}
