using UnityEngine;

/// <summary>
/// Static fields keep their values for the whole app run, across scene loads, until reassigned.
/// </summary>
public static class Parameter
{
	/* Additional sound */
	public static bool isSound = true;      // true : on, false : off
	public static bool isVibe = true;       // true : on, false : off
	public static bool isDynamicCam = true; // true : on, false : off


	/* stage */
	public static int ClearedStage = 0;            // cleared stage number
	public static int AvailableStage = 0;          // available stage number
	/// <summary>
	/// Holds LEVEL_NONE until a level is assigned.
	/// </summary>
	public static int CurrentLevel = ConstParam.LEVEL_NONE;   // sky level or ground level
	public static int NinjaLevel = ConstParam.LEVEL_NONE;     // sky level or ground level
	public static int CurrentStage = 0;            // the stage number which client plays

	/* Game score status */
	public static int CurrentScore = 0;
	public static int TotalScore = 0;

	/*************************************************
	 * TotalKill/Soul              : the sum of killed and aquired Souls  
	 * TotalCurrentStageSoul/Kill  : the sum of Soul and Kill in current stage so user can judge that he has passed teh stage
	 * Ssoul variables             : Soul count displayed during palying game
	 ************************************************/
	public static int TotalSoul = 0;
	public static int TotalKill = 0;
	/// <summary>
	/// Per-stage sums, kept apart from the running TotalSoul and TotalKill.
	/// </summary>
	public static int TotalCurrentStageSoul = 0;
	public static int TotalCurrentStageKill = 0;

	/* Souls colors : divide 2 kinds of soul (Normal Soul & Souls in Sky  */
	public static int SoulBlue = 0;
	public static int SoulBlue2 = 0;
	public static int SoulGreen = 0;
	public static int SoulPink = 0;
	public static int SoulRed = 0;
	public static int SoulRed2 = 0;
	public static int SoulYellow = 0;

	/* Ghost Souls in Sky */
	public static int SoulBlueDark = 0;
	public static int SoulGreenDark = 0;
	public static int SoulOrange = 0;
	public static int SoulOrangeDark = 0;
	public static int SoulPinkDark = 0;
	public static int SoulRedDark = 0;
	public static int SoulYellowDark = 0;

	// Update current stage score
	public static int UpdateCurrentStageScore(int score)
	{
		// Overwrites rather than adds, so callers pass the full new score.
		CurrentScore = score;
		return CurrentScore;
	}

	// Update total score
	public static int UpdateTotalScore(int score)
	{
		// Also replaces the total rather than accumulating.
		TotalScore = score;
		return TotalScore;
	}

	/*
	 * Play Vibe 
	 */
	public static void PlayVibeDamaged()
	{
		// Every vibration is skipped while isVibe is false. Damage and start use 100; stage move
		// and select use 50.
		if(isVibe)
			Vibration.Vibrate(100);
	}

	public static void PlayVibeStartButton()
	{
		if(isVibe)
			Vibration.Vibrate(100);
	}

	public static void PlayVibeStageMoveButton()
	{
		if(isVibe)
			Vibration.Vibrate(50);
	}

	public static void PlayVibeStageSelectButton()
	{
		if(isVibe)
			Vibration.Vibrate(50);
	}
}
