using UnityEngine;

/// <summary>
/// Debug messages.
/// </summary>
public static class DM
{
	public static void e(string message)
	{
		Debug.Log(message);
	}
}
