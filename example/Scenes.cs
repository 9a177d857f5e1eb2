/*
 * Gives Engine its scene list and a builder, then builds by hand the black stage-select map and
 * the black stages. Load must come first: it sets Engine.Scenes and Engine.Build before loading,
 * and every later load, including those asked for with Application.LoadLevel, goes through the
 * same Build. Each scene is a canvas plus one object per script, with the scripts' panel and
 * marker fields filled by reflection, so tests can find scripts and panels by name.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part for the example host: the scene list in build order, and the scenes that hold
/// this project's scripts, built and wired as the scene files would.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The index here is Application.loadedLevel and what LoadLevel(int) uses: 01_Main is 0, the
	/// gray to black maps are 1 to 6, 03_Stg_Black_01 to 03_Stg_Black_08 are 7 to 14, and TestStage
	/// is 15.
	/// </summary>
	static readonly string[] BuildOrder = new[] { "01_Main", "02_StageSelect_Gray", "02_StageSelect_Yellow",
		"02_StageSelect_Blue", "02_StageSelect_Green", "02_StageSelect_Red", "02_StageSelect_Black" }
		.Concat(Enumerable.Range(1, 8).Select(n => "03_Stg_Black_0" + n)).Append("TestStage").ToArray();

	public static void Load(string name)
	{
		Engine.Scenes = BuildOrder;
		Engine.Build = Build;
		Engine.Load(name);
	}

	/// <summary>Runs frames of 1/60 s for that many seconds.</summary>
	public static void Wait(float seconds)
	{
		// The frame count is rounded, so Wait(0.1f) runs 6 frames and Wait(59.9f) runs 3594; each
		// frame adds 1/60 times Time.timeScale to game time, so nothing that waits on time moves
		// while timeScale is 0.
		for (int i = 0; i < Math.Round(seconds * 60); i++)
			Engine.Frame(1f / 60);
	}

	static void Build(string name)
	{
		// Engine.Load has already cleared the old objects, so any other name, such as 01_Main or
		// the gray map, is left with no objects at all.
		if (name == "02_StageSelect_Black")
			BuildMap();
		else if (name.StartsWith("03_Stg_Black_"))
			BuildStage();
		else
		{
			Console.WriteLine("scene " + name + ": no script of this project, loaded empty");
			return;
		}
		// Tests look for this line in the log to see that a stage was built again.
		Console.WriteLine("scene " + name);
	}

	static void BuildMap()
	{
		GameObject canvas = Canvas();
		// A null parent makes a root object named after the type, which is how GameObject.Find and
		// Play.Script locate the manager.
		StageSelectMgr_Black mgr = Script<StageSelectMgr_Black>(null);
		// The music source sits on the manager's own object, where Play.Music reads the first
		// AudioSource.
		mgr.gameObject.AddComponent<AudioSource>();
		mgr.ssBgm = Clips();
		mgr.admobLoad = Script<AdmobLoad>(null);
		// The map manager holds all three panels itself; in a stage each panel has its own script
		// object under the canvas.
		Panel(canvas, mgr, "Panel_StageSelect");
		Panel(canvas, mgr, "Panel_StageMove");
		Panel(canvas, mgr, "Panel_Loading");
		for (int n = 1; n <= 8; n++)
		{
			// Eight pairs of mark images, 01 to 08, all enabled until the manager changes them.
			Child(canvas, "Image_ClearCheck_0" + n, 0).AddComponent<Image>();
			Child(canvas, "Image_Block_0" + n, 0).AddComponent<Image>();
		}
		mgr.SelectedStageIcon = Child(canvas, "SelectedStageIcon", 0);
	}

	static void BuildStage()
	{
		GameObject canvas = Canvas();
		StageManager mgr = Script<StageManager>(null);
		mgr.gameObject.AddComponent<AudioSource>();
		mgr.playBgm = Clips();
		mgr.admobLoad = Script<AdmobLoad>(null);
		Panel(canvas, Script<Panel_GamePause_Move>(canvas), "Panel_GamePause");
		Panel(canvas, Script<Panel_GameOver_Move>(canvas), "Panel_GameOver");
		Panel(canvas, Script<Panel_StageClear_Move>(canvas), "Panel_StageClear");
		// The score texts hang under the calc panel rather than the canvas, and their text starts
		// null.
		Panel_StageClearCalc_Move calc = Script<Panel_StageClearCalc_Move>(canvas);
		GameObject calcPanel = Panel(canvas, calc, "Panel_StageClearCalc");
		calc.KillScore = Child(calcPanel, "KillScore", 0).AddComponent<Text>();
		calc.SoulScore = Child(calcPanel, "SoulScore", 0).AddComponent<Text>();
		calc.TotalScore = Child(calcPanel, "TotalScore", 0).AddComponent<Text>();
		Panel(canvas, Script<Panel_HurdlePopup_Move>(canvas), "Panel_HurdlePopup");
		Panel(canvas, Script<Panel_KillMonsterPopup_Move>(canvas), "Panel_KillMonsterPopup");
		Panel(canvas, Script<Panel_ObjectivePopup_Move>(canvas), "Panel_ObjectivePopup");
		Panel(canvas, Script<Panel_DoubleJumpPopup_Move>(canvas), "Panel_DoubleJumpPopup");
		// The four checkers sit at x 100 to 400, so each "enter" moves the player to a different
		// point.
		Script<TutorialChecker_HurdlePopup>(null).transform.position = new Vector3(100, 0, 0);
		Script<TutorialChecker_KillMonsterPopup>(null).transform.position = new Vector3(200, 0, 0);
		Script<TutorialChecker_ObjectivePopup>(null).transform.position = new Vector3(300, 0, 0);
		Script<TutorialChecker_DoubleJumpPopup>(null).transform.position = new Vector3(400, 0, 0);
		// The "Player" tag and a Collider2D are what trigger zones and Play.Enter use.
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<Collider2D>();
		Script<NinjaPlatformRoot>(null).RootedTo = player;
	}

	static GameObject Canvas()
	{
		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<CanvasMgr>();
		return canvas;
	}

	/// <summary>An object named after its script.</summary>
	static T Script<T>(GameObject parent) where T : MonoBehaviour, new()
	{
		return Child(parent, typeof(T).Name, 0).AddComponent<T>();
	}

	static GameObject Child(GameObject parent, string name, float y)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent?.transform;
		child.transform.position = new Vector3(0, y, 0);
		return child;
	}

	/// <summary>Sets the script's fields NAME, a panel off screen, and NAME_Dest, its marker on screen.</summary>
	static GameObject Panel(GameObject canvas, MonoBehaviour script, string name)
	{
		// A panel starts at y 1500 and its _Dest marker at y 0; OnMarker holds once the panel
		// reaches the marker.
		GameObject panel = Child(canvas, name, 1500);
		// GetField without flags finds public instance fields only; a script lacking the field
		// makes this throw.
		script.GetType().GetField(name).SetValue(script, panel);
		script.GetType().GetField(name + "_Dest").SetValue(script, Child(canvas, name + "_Dest", 0));
		return panel;
	}

	static AudioClip[] Clips()
	{
		return Enumerable.Range(1, 5).Select(n => new AudioClip { name = "bgm_0" + n }).ToArray();
	}
}
