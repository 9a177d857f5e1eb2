// Stand-in for the phone's vibrator: writes a line for each vibration.
using UnityEngine;

public static class Vibration
{
	public static void Vibrate(long milliseconds)
	{
		Debug.Log("Vibration: " + milliseconds + " ms");
	}
}
