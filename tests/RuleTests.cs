/*
 * Pins down the branches the job tests rest on: the map marks for several ClearedStage values,
 * which map each CurrentLevel returns to, stage-move button 6, popups once per load and only for
 * the player, the frame on which play freezes, and the isVibe and isSound switches. Like the job
 * tests, each test starts from the statics Play puts back.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : Play
{
	/// <summary>
	/// 39 cleared expects no checks and every stage blocked; 50 expects all eight checked and
	/// unblocked.
	/// </summary>
	[Theory]
	[InlineData(39, 0, 0)]
	[InlineData(50, 8, 8)]
	public void ClearedStageMarks(int cleared, int checks, int unblocked)
	{
		Parameter.ClearedStage = cleared;
		Open(Map);
		AssertMarks(checks, unblocked);
	}

	[Fact]
	public void PanelsGoToTheLevelsMap()
	{
		string[] maps = { "01_Main", "02_StageSelect_Gray", "02_StageSelect_Yellow", "02_StageSelect_Blue",
			"02_StageSelect_Green", "02_StageSelect_Red", Map };
		// Each level value equals its map's build index, so LEVEL_GREEN, 4, leads to
		// BuildOrder[4], 02_StageSelect_Green.
		int[] levels = { ConstParam.LEVEL_NONE, ConstParam.LEVEL_GRAY, ConstParam.LEVEL_YELLOW, ConstParam.LEVEL_BLUE,
			ConstParam.LEVEL_GREEN, ConstParam.LEVEL_RED, ConstParam.LEVEL_BLACK };
		for (int i = 0; i < maps.Length; i++)
		{
			Open(Stage);
			// The level is set after the stage opens, so the value read when the button is pressed
			// decides the map.
			Parameter.CurrentLevel = levels[i];
			Script<Panel_GameOver_Move>().OnButtonClick_GotoStageSelect();
			Frame();
			Assert.Equal(maps[i], Application.loadedLevelName);
		}
	}

	[Fact]
	public void StageMoveButtonSixStays()
	{
		Open(Map);
		// Button 6 is LEVEL_BLACK, the map already shown, and is expected to leave the map loaded.
		Script<StageSelectMgr_Black>().OnButtonStageMoveButtons(6);
		Scenes.Wait(0.1f);
		Assert.Equal(Map, Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Canvas"));
	}

	[Fact]
	public void PopupOncePerLoadAndOnlyForPlayer()
	{
		Open(Stage);
		// Rock keeps the tag "Untagged", so entering a zone with it must not open that zone's
		// popup.
		new GameObject("Rock").AddComponent<Collider2D>();
		foreach (string popup in Popups)
		{
			Enter("TutorialChecker_" + popup + "Popup", "Rock");
			Scenes.Wait(1);
			Assert.False(OnMarker("Panel_" + popup + "Popup"));
			Enter("TutorialChecker_" + popup + "Popup");
			Scenes.Wait(1);
			Script("Panel_" + popup + "Popup_Move").OnButtonClick_ReturnToStage();
			// A second entry in the same load must not reopen the popup; the reload below starts
			// fresh.
			Enter("TutorialChecker_" + popup + "Popup");
			Scenes.Wait(1);
			Assert.False(OnMarker("Panel_" + popup + "Popup"));
		}
		Open(Stage);
		Enter("TutorialChecker_HurdlePopup");
		Scenes.Wait(1);
		Assert.True(OnMarker("Panel_HurdlePopup"));
	}

	[Fact]
	public void PlayFreezesAfterPausesFrameAndPopupsWait()
	{
		Open(Stage);
		Back();
		SlideIn("Panel_GamePause");
		// Play freezes one frame after the panel lands: timeScale is still 1 on the first frame
		// and 0 on the next.
		Frame();
		Assert.Equal(1, Time.timeScale);
		Frame();
		Assert.Equal(0, Time.timeScale);
		Script<Panel_GamePause_Move>().OnButtonClick_Resume();
		Enter("TutorialChecker_HurdlePopup");
		SlideIn("Panel_HurdlePopup");
		// A popup waits longer: 6 frames after landing timeScale is still 1, and 3 frames later it
		// is 0.
		Scenes.Wait(0.1f);
		Assert.Equal(1, Time.timeScale);
		Scenes.Wait(0.05f);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ScoreBlankUntilFrozen()
	{
		Parameter.CurrentScore = 1200;
		Open(Stage);
		Panel_StageClearCalc_Move.bStageClearCalc = true;
		SlideIn("Panel_StageClearCalc");
		Scenes.Wait(0.25f);
		Assert.Equal(1, Time.timeScale);
		// The text has been set to empty, not left null, while play still runs 0.25 s after
		// landing.
		Assert.Equal("", Script<Panel_StageClearCalc_Move>().TotalScore.text);
		Scenes.Wait(0.1f);
		Assert.Equal("1200", Script<Panel_StageClearCalc_Move>().TotalScore.text);
	}

	[Fact]
	public void VibrationOnlyWhileIsVibe()
	{
		// With isVibe off, none of the four calls writes a line.
		Parameter.isVibe = false;
		Parameter.PlayVibeDamaged();
		Parameter.PlayVibeStartButton();
		Parameter.PlayVibeStageMoveButton();
		Parameter.PlayVibeStageSelectButton();
		Assert.DoesNotContain("Vibration", Log());
	}

	[Fact]
	public void MusicOnlyWhileIsSound()
	{
		// With isSound off, neither scene's music source is ever played.
		Parameter.isSound = false;
		Open(Map);
		Assert.False(Music<StageSelectMgr_Black>().isPlaying);
		Open(Stage);
		Assert.False(Music<StageManager>().isPlaying);
	}
}
