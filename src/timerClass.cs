using UnityEngine;

/// <summary>
/// What the countdown has left, filled by FPSInputController.OnGUI.
/// </summary>
public class timerClass : MonoBehaviour {
	public static int timeRemaining;
	public static int minuteRemaining;
}
