using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example host's scenes on the engine stand-in, keeping what the scripts write, and puts
/// back the shared statics after each test.
/// </summary>
public abstract class Play : IDisposable
{
	protected const string Map = "02_StageSelect_Black";
	protected const string Stage = "03_Stg_Black_02";
	protected static readonly string[] Popups = { "Hurdle", "KillMonster", "Objective", "DoubleJump" };

	readonly TextWriter console = Console.Out;
	readonly StringWriter log = new StringWriter();

	protected Play()
	{
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Time.timeScale = 1;
		Parameter.isSound = true;
		Parameter.isVibe = true;
		Parameter.ClearedStage = 0;
		Parameter.CurrentLevel = ConstParam.LEVEL_NONE;
		Parameter.CurrentStage = 0;
		Parameter.CurrentScore = 0;
		Parameter.TotalScore = 0;
		Parameter.TotalCurrentStageKill = 0;
		Parameter.TotalCurrentStageSoul = 0;
	}

	/// <summary>What the scripts wrote since the last call.</summary>
	protected string Log()
	{
		string text = log.ToString();
		log.GetStringBuilder().Clear();
		return text;
	}

	/// <summary>Loads the scene and runs its first frames.</summary>
	protected static void Open(string scene)
	{
		Scenes.Load(scene);
		Scenes.Wait(0.1f);
	}

	protected static void Frame()
	{
		Engine.Frame(1f / 60);
	}

	protected static void Back()
	{
		Engine.Press(KeyCode.Escape);
		Frame();
	}

	protected static void Enter(string zone, string collider = "Player")
	{
		Engine.Trigger(GameObject.Find(zone), GameObject.Find(collider).GetComponents<Collider2D>()[0]);
	}

	protected static T Script<T>()
	{
		return GameObject.Find(typeof(T).Name).GetComponents<T>()[0];
	}

	protected static dynamic Script(string name)
	{
		return GameObject.Find(name).GetComponents<MonoBehaviour>()[0];
	}

	protected static Vector3 At(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	protected static bool OnMarker(string panel)
	{
		return At(panel) == At(panel + "_Dest");
	}

	/// <summary>Runs frames, a second at most, until the panel is on its marker.</summary>
	protected static void SlideIn(string panel)
	{
		for (int i = 0; i < 60 && !OnMarker(panel); i++)
			Frame();
		Assert.True(OnMarker(panel));
	}

	protected static bool Enabled(string image)
	{
		return GameObject.Find(image).GetComponents<Image>()[0].enabled;
	}

	protected static AudioSource Music<T>() where T : Component
	{
		return Script<T>().GetComponents<AudioSource>()[0];
	}

	protected static void AssertMarks(int checks, int unblocked)
	{
		for (int n = 1; n <= 8; n++)
		{
			Assert.Equal(n <= checks, Enabled("Image_ClearCheck_0" + n));
			Assert.Equal(n > unblocked, Enabled("Image_Block_0" + n));
		}
	}
}
