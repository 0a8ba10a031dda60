using UnityEngine;

/// <summary>
/// Shows the grade of each shot in the nets on the HUD's timing text.
/// </summary>
public class TrainMarker : MonoBehaviour
{
	public static GUIText GUITiming;

	void Start ()
	{
		GUITiming = GameObject.FindWithTag ("GUITiming").guiText;
	}

	/// <summary>
	/// Called by TrainTiming.GetTiming with every graded shot; the words are the ones
	/// Timing.GetTiming uses.
	/// </summary>
	public static void SetMarker (int timing, int defendTiming)
	{
		if (timing == 0)
		{
			GUITiming.text = "Very Early";
		}
		if (timing == 2)
		{
			GUITiming.text = "Early";
		}
		if (timing == 3)
		{
			GUITiming.text = "Early Good";
		}
		if (timing == 4)
		{
			GUITiming.text = "Excellent";
		}
		if (timing == 5)
		{
			GUITiming.text = "Good Late";
		}
		if (timing == 6)
		{
			GUITiming.text = "Late";
		}
		if (timing == 7)
		{
			GUITiming.text = "Very Late";
		}
	}
}
