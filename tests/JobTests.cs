/*
 * Each test runs one job of the black map or a black stage as a player would, by waiting, pressing
 * Escape, calling button handlers and entering trigger zones. It then checks the loaded scene,
 * panels against their markers, Time.timeScale, the music source and the log lines from Vibration
 * and AdmobLoad. Statics such as the Parameter flags and the static panel flags carry over between
 * steps, so several tests set them before Open or between loads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of the game, played as a player plays it.
/// </summary>
public class JobTests : Play
{
	[Fact]
	public void BlackMapOpens()
	{
		// With 43 cleared, the expected marks are three check images on and blocks off on the
		// first four stages.
		Parameter.ClearedStage = 43;
		Scenes.Load(Map);
		Scenes.Wait(1);
		Assert.Equal(ConstParam.LEVEL_BLACK, Parameter.CurrentLevel);
		Assert.True(OnMarker("Panel_StageSelect"));
		Assert.True(OnMarker("Panel_StageMove"));
		AssertMarks(3, 4);
		// The icon is expected to be hidden after 1 s and shown by 1.7 s.
		Assert.Null(GameObject.Find("SelectedStageIcon"));
		Scenes.Wait(0.7f);
		Assert.NotNull(GameObject.Find("SelectedStageIcon"));
		AudioSource music = Music<StageSelectMgr_Black>();
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal(0.75f, music.volume);
		Assert.Contains(music.clip, Script<StageSelectMgr_Black>().ssBgm);
	}

	[Fact]
	public void ChooseStage()
	{
		Open(Map);
		Vector3 loading = At("Panel_Loading");
		// Seeding makes any pick the scripts make with Random.Range the same on every run.
		Random.InitState(1);
		Script<StageSelectMgr_Black>().OnButtonStageSelectButtons(3);
		Scenes.Wait(0.1f);
		Assert.Equal(Map, Application.loadedLevelName);
		// After 0.1 s the map is still loaded but the loading panel has moved; the stage only
		// loads within the next second.
		Assert.NotEqual(loading, At("Panel_Loading"));
		Scenes.Wait(1);
		Assert.Equal("03_Stg_Black_03", Application.loadedLevelName);
		// Button 3 is expected to load 03_Stg_Black_03 and set CurrentStage to 43.
		Assert.Equal(43, Parameter.CurrentStage);
		string log = Log();
		Assert.Contains("Vibration: 50 ms", log);
		Assert.Contains("show interstitial ad", log);
	}

	[Fact]
	public void GoToAnotherLevelsMap()
	{
		string[] levels = { "Gray", "Yellow", "Blue", "Green", "Red" };
		for (int n = 1; n <= 5; n++)
		{
			Open(Map);
			Log();
			// Buttons 1 to 5 follow the ConstParam order, gray to red, and the scene changes at
			// the end of a single frame.
			Script<StageSelectMgr_Black>().OnButtonStageMoveButtons(n);
			Frame();
			Assert.Equal("02_StageSelect_" + levels[n - 1], Application.loadedLevelName);
			Assert.Contains("Vibration: 50 ms", Log());
		}
	}

	[Fact]
	public void LeaveTheMap()
	{
		Open(Map);
		Log();
		Back();
		Assert.Equal("01_Main", Application.loadedLevelName);
		Assert.Contains("hide banner", Log());
		Open(Map);
		// The test button loads TestStage, build index 15.
		Script<StageSelectMgr_Black>().OnButtonClickTest();
		Frame();
		Assert.Equal("TestStage", Application.loadedLevelName);
	}

	[Fact]
	public void StageStarts()
	{
		Scenes.Load(Stage);
		// At 59.9 s the music plays once, without looping, and the banner is still shown; it hides
		// between 59.9 s and 60.1 s.
		Scenes.Wait(59.9f);
		AudioSource music = Music<StageManager>();
		Assert.True(music.isPlaying && !music.loop);
		Assert.Equal(0.75f, music.volume);
		Assert.Contains(music.clip, Script<StageManager>().playBgm);
		Assert.DoesNotContain("hide banner", Log());
		Scenes.Wait(0.2f);
		Assert.Contains("hide banner", Log());
		Scenes.Load("01_Main");
		// Loading another scene sends OnDestroy to the stage's scripts, which is expected to hide
		// the banner again.
		Assert.Contains("hide banner", Log());
	}

	[Fact]
	public void Pause()
	{
		// The level is set first, because leaving the stage goes to that level's map.
		Parameter.CurrentLevel = ConstParam.LEVEL_BLACK;
		Open(Stage);
		Back();
		Scenes.Wait(1);
		Assert.True(OnMarker("Panel_GamePause"));
		Assert.Equal(0, Time.timeScale);
		Script<Panel_GamePause_Move>().OnButtonClick_Resume();
		// Resume restores timeScale within the call itself, with no frame run.
		Assert.Equal(1, Time.timeScale);
		Assert.False(OnMarker("Panel_GamePause"));
		Back();
		Scenes.Wait(1);
		// Escape while paused leaves for the map and puts timeScale back to 1.
		Back();
		Assert.Equal(Map, Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Open(Stage);
		Back();
		Scenes.Wait(1);
		Script<Panel_GamePause_Move>().OnButtonClick_Exit();
		Frame();
		Assert.Equal(Map, Application.loadedLevelName);
	}

	[Fact]
	public void GameOver()
	{
		Parameter.CurrentLevel = ConstParam.LEVEL_BLACK;
		Open(Stage);
		// Game over is raised through this static flag, which the panel picks up in its next
		// frames.
		Panel_GameOver_Move.bGameOver = true;
		Scenes.Wait(1);
		Assert.True(OnMarker("Panel_GameOver"));
		Assert.Equal(0, Time.timeScale);
		Log();
		Script<Panel_GameOver_Move>().OnButtonClick_ReplayThisStage();
		Frame();
		// Replay loads the same stage again, seen through Scenes.Build's "scene" line.
		Assert.Contains("scene " + Stage, Log());
		Assert.False(OnMarker("Panel_GameOver"));
		Assert.Equal(1, Time.timeScale);
		Scenes.Wait(0.1f);
		Panel_GameOver_Move.bGameOver = true;
		Scenes.Wait(1);
		Back();
		Assert.Equal(Map, Application.loadedLevelName);
	}

	[Fact]
	public void StageClearAndScore()
	{
		Parameter.CurrentLevel = ConstParam.LEVEL_BLACK;
		Parameter.TotalCurrentStageKill = 7;
		Parameter.TotalCurrentStageSoul = 5;
		Parameter.CurrentScore = 1200;
		Open(Stage);
		Panel_StageClear_Move.bStageClear = true;
		Scenes.Wait(1);
		Assert.True(OnMarker("Panel_StageClear"));
		Assert.Equal(0, Time.timeScale);
		Script<Panel_StageClear_Move>().OnButtonClick_GotoStageSelect();
		Scenes.Wait(1);
		Assert.True(OnMarker("Panel_StageClearCalc"));
		Assert.Equal(0, Time.timeScale);
		Panel_StageClearCalc_Move calc = Script<Panel_StageClearCalc_Move>();
		// Kill count, soul count and current score are expected as plain integers.
		Assert.Equal(new[] { "7", "5", "1200" }, new[] { calc.KillScore.text, calc.SoulScore.text, calc.TotalScore.text });
		calc.OnButtonClick_GotoStageSelect();
		Frame();
		Assert.Equal(Map, Application.loadedLevelName);
	}

	[Fact]
	public void TutorialPopups()
	{
		Open(Stage);
		foreach (string popup in Popups)
		{
			Enter("TutorialChecker_" + popup + "Popup");
			Scenes.Wait(1);
			Assert.True(OnMarker("Panel_" + popup + "Popup"));
			Assert.Equal(0, Time.timeScale);
			// The panel types differ but share this handler name, so the call is made through
			// dynamic.
			Script("Panel_" + popup + "Popup_Move").OnButtonClick_ReturnToStage();
			Assert.Equal(1, Time.timeScale);
			Assert.False(OnMarker("Panel_" + popup + "Popup"));
		}
	}

	[Fact]
	public void PlatformRoot()
	{
		Open(Stage);
		GameObject.Find("Player").transform.position = new Vector3(5, 6, 0);
		Frame();
		// The root copies the player's position each frame, and stops following once RootedTo is
		// null.
		Assert.Equal(new Vector3(5, 6, 0), At("NinjaPlatformRoot"));
		Script<NinjaPlatformRoot>().RootedTo = null;
		GameObject.Find("Player").transform.position = new Vector3(9, 9, 0);
		Frame();
		Assert.Equal(new Vector3(5, 6, 0), At("NinjaPlatformRoot"));
	}

	[Fact]
	public void GameParameters()
	{
		// Both update methods store the value and return it.
		Assert.Equal(300, Parameter.UpdateCurrentStageScore(300));
		Assert.Equal(300, Parameter.CurrentScore);
		Assert.Equal(900, Parameter.UpdateTotalScore(900));
		Assert.Equal(900, Parameter.TotalScore);
		Parameter.PlayVibeDamaged();
		Parameter.PlayVibeStartButton();
		Parameter.PlayVibeStageMoveButton();
		Parameter.PlayVibeStageSelectButton();
		// Damage and start vibrate 100 ms, stage move and stage select 50 ms, one line each and in
		// call order.
		Assert.Equal(new[] { "Vibration: 100 ms", "Vibration: 100 ms", "Vibration: 50 ms", "Vibration: 50 ms" },
			Log().Split('\n', System.StringSplitOptions.RemoveEmptyEntries));
	}
}
