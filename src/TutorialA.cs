using UnityEngine;

/// <summary>
/// The tutorial scene's script and its lesson state. MenuMenu's Help and MenuPlayerSelect's first
/// Play load the scene at lesson 0, and TrainShotResult.Next reloads it one lesson on. Lessons run
/// 0-5; free training uses lesson 100 with tutorial mode off.
/// </summary>
public class TutorialA : MonoBehaviour
{
	public static bool TutorialMode;
	public static int TutLevel;

	void Start ()
	{
		// Past the last lesson the tutorial ends: "FirstUse" marks the player as no longer new, so
		// Loading and the team picker send him to the main menu from now on.
		if (TutLevel > 5)
		{
			TutorialMode = false;
			PlayerPrefs.SetInt ("FirstUse", 1);
			Application.LoadLevel ("MenuMain");
		}
		else
		{
			// Each lesson counts its own good shots.
			TutorialMode = true;
			TrainTiming.goodTutorialShots = 0;
		}
	}
}
