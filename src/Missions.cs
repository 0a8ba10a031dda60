/*
 * Shows a banner and saves progress the first time the player meets one of ten in-match goals.
 * Start finds the banner animation, sound and ten mission textures by tag, and saves 0 for any
 * missionNComplete key not yet stored. Each frame, Update first handles a touch on the reset
 * button. Then, until some goal passes, it tests the goals against shared counters in GameControl,
 * Timing, Bowler, BasicTap and Mistakes. A met goal whose saved flag is still 0 plays the banner,
 * shows only its own texture, sets missionPassed and saves the flag as 1.
 */
using UnityEngine;

public class Missions : MonoBehaviour {
	public Animation missionBase;
	public GUITexture mission1;
	public GUITexture mission2;
	public GUITexture mission3;
	public GUITexture mission4;
	public GUITexture mission5;
	public GUITexture mission6;
	public GUITexture mission7;
	public GUITexture mission8;
	public GUITexture mission9;
	public GUITexture mission10;

	/// <summary>
	/// Static gate shared across instances. Once any goal passes, Update stops testing goals until
	/// Start runs again and clears it.
	/// </summary>
	public static bool missionPassed;
	
	public int country3Avail;
	
	public int mission1Complete;

	public GUITexture resetMissions;
	
	public static AudioSource missionComplete;
	
	// Use this for initialization
	void Start () {
		resetMissions = GameObject.FindGameObjectWithTag("ResetMissions").GetComponent<GUITexture>();
		missionBase = GameObject.FindGameObjectWithTag("Missions").animation;
		missionComplete = GameObject.FindWithTag
		("AudioMission").audio;
		
		mission1 = GameObject.FindGameObjectWithTag("Mission1").guiTexture;
		mission2 = GameObject.FindGameObjectWithTag("Mission2").guiTexture;
		mission3 = GameObject.FindGameObjectWithTag("Mission3").guiTexture;
		mission4 = GameObject.FindGameObjectWithTag("Mission4").guiTexture;
		mission5 = GameObject.FindGameObjectWithTag("Mission5").guiTexture;
		mission6 = GameObject.FindGameObjectWithTag("Mission6").guiTexture;
		mission7 = GameObject.FindGameObjectWithTag("Mission7").guiTexture;
		mission8 = GameObject.FindGameObjectWithTag("Mission8").guiTexture;
		mission9 = GameObject.FindGameObjectWithTag("Mission9").guiTexture;
		mission10 = GameObject.FindGameObjectWithTag("Mission10").guiTexture;
		mission1.active = false;
		missionPassed = false;
		missionBase.animation.Stop();

		// Seeding missing keys with 0 makes the tests in Update read an explicit 0 for goals never
		// met. Existing values, including 1, are left untouched.
		if (!PlayerPrefs.HasKey ("mission1Complete"))
		{
		PlayerPrefs.SetInt ("mission1Complete", 0);
		}

		if (!PlayerPrefs.HasKey ("mission2Complete"))
		{
		PlayerPrefs.SetInt ("mission2Complete", 0);
		}

		if (!PlayerPrefs.HasKey ("mission3Complete"))
		{
		PlayerPrefs.SetInt ("mission3Complete", 0);
		}

		if (!PlayerPrefs.HasKey ("mission4Complete"))
		{
		PlayerPrefs.SetInt ("mission4Complete", 0);
		}

		if (!PlayerPrefs.HasKey ("mission5Complete"))
		{
		PlayerPrefs.SetInt ("mission5Complete", 0);
		}

		if (!PlayerPrefs.HasKey ("mission6Complete"))
		{
		PlayerPrefs.SetInt ("mission6Complete", 0);
		}

		if (!PlayerPrefs.HasKey ("mission7Complete"))
		{
		PlayerPrefs.SetInt ("mission7Complete", 0);
		}

		if (!PlayerPrefs.HasKey ("mission8Complete"))
		{
		PlayerPrefs.SetInt ("mission8Complete", 0);
		}

		if (!PlayerPrefs.HasKey ("mission9Complete"))
		{
		PlayerPrefs.SetInt ("mission9Complete", 0);
		}

		if (!PlayerPrefs.HasKey ("mission10Complete"))
		{
		PlayerPrefs.SetInt ("mission10Complete", 0);
		}
		// Disabled here, and this class enables it again when a touch lands on the reset button in
		// Update.
		BasicTap.norms.enabled = false;

	}
	
	
	// Update is called once per frame
	void Update () {
		// A touch held down on the reset button enables BasicTap.norms and returns at once, so no
		// goal is tested in that frame. Ended or cancelled touches fall through the switch and do
		// not trigger it.
		foreach (Touch touch in Input.touches) 
			{
				if (resetMissions.HitTest(touch.position))
				{
					switch (touch.phase)
						{
						case TouchPhase.Began:
						case TouchPhase.Moved:
						case TouchPhase.Stationary:
						BasicTap.norms.enabled = true;
						return;
					}
				}
			}
		
		// The gate is read once per frame, so several goals can pass in the same frame. Each one
		// calls DeactivateAll before showing its own texture, so the last one met stays visible
		// while all of them save their flags. Example: scoreCurrent at 100 with countTotal 40, one
		// mistake, and goals 6, 8 and 9 unsaved: all three save 1 and mission 9 is left shown.
		if (missionPassed == false)
		{
		
		// Requires countTotal to be exactly 20 with no mistakes, so once countTotal passes 20 this
		// test cannot pass.
		if (GameControl.countTotal == 20)
			{
			
			if (Mistakes.mistakes == 0)
				{
				if (PlayerPrefs.GetInt ("mission1Complete") == 0)
				{
				missionBase.animation.Play();
				DeactivateAll();
				mission1.active = true;
				missionPassed = true;
				PlayerPrefs.SetInt ("mission1Complete", 1);
				}
				}
			}
			
			
			
		if (Bowler.pullOn == true && BasicTap.pullPlayed == true) 
			{
			// Only timing values 3, 4 and 5 count, and only when the delivery was flagged for the
			// pull and the pull was played.
			if(Timing.timing == 3 || Timing.timing == 4 || Timing.timing == 5) 
				{
				if (PlayerPrefs.GetInt ("mission2Complete") == 0)
				{
				missionBase.animation.Play();
				DeactivateAll();
				mission2.active = true;
				missionPassed = true;
				PlayerPrefs.SetInt ("mission2Complete", 1);
				}
				
			}
			}
			
			
		if (GameControl.missionSixes >= 2)
			{
			if (PlayerPrefs.GetInt ("mission3Complete") == 0)
				{
				missionBase.animation.Play();
				DeactivateAll();
				mission3.active = true;
				missionPassed = true;
				PlayerPrefs.SetInt ("mission3Complete", 1);
				}
			} 
			
		if (GameControl.countTotal <= 20) 
			{
			if(Timing.scoreCurrent >= 30)
				{
				if (PlayerPrefs.GetInt ("mission4Complete") == 0)
				{
				missionBase.animation.Play();
				DeactivateAll();
				mission4.active = true;
				missionPassed = true;
				PlayerPrefs.SetInt ("mission4Complete", 1);
				}
				
			} 
		}
			
		if (GameControl.overScore >= 25)
			{
			if (PlayerPrefs.GetInt ("mission5Complete") == 0)
				{
				missionBase.animation.Play();
				DeactivateAll();
				mission5.active = true;
				missionPassed = true;
				PlayerPrefs.SetInt ("mission5Complete", 1);
				}
			} 
			
		if (Timing.scoreCurrent >= 50)
			{
			if (PlayerPrefs.GetInt ("mission6Complete") == 0)
				{
				missionBase.animation.Play();
				DeactivateAll();
				mission6.active = true;
				missionPassed = true;
				PlayerPrefs.SetInt ("mission6Complete", 1);
				}
			} 
			
		if (Timing.scoreCurrent >= 50 && GameControl.countTotal <= 25)
			{
			if (PlayerPrefs.GetInt ("mission7Complete") == 0)
				{
				missionBase.animation.Play();
				DeactivateAll();
				mission7.active = true;
				missionPassed = true;
				PlayerPrefs.SetInt ("mission7Complete", 1);
				}
			} 
			
		if (Timing.scoreCurrent >= 100)
			{
			if (PlayerPrefs.GetInt ("mission8Complete") == 0)
				{
				missionBase.animation.Play();
				DeactivateAll();
				mission8.active = true;
				missionPassed = true;
				PlayerPrefs.SetInt ("mission8Complete", 1);
				}
			} 
			
		if (Timing.scoreCurrent >= 100 && GameControl.countTotal <= 49)
			{
			if (PlayerPrefs.GetInt ("mission9Complete") == 0)
				{
				missionBase.animation.Play();
				DeactivateAll();
				mission9.active = true;
				missionPassed = true;
				PlayerPrefs.SetInt ("mission9Complete", 1);
				}
			} 
			
		// This is an exact match. If scoreCurrent goes past 100 without a frame where it equals
		// 100 while mistakes is 0, this goal is not met.
		if (Timing.scoreCurrent == 100)
		{
			if (Mistakes.mistakes == 0)
				{
				if (PlayerPrefs.GetInt ("mission10Complete") == 0)
				{
				missionBase.animation.Play();
				DeactivateAll();
				mission10.active = true;
				missionPassed = true;
				PlayerPrefs.SetInt ("mission10Complete", 1);
				}
				}
		} 
		}
	}
	
	/// <summary>
	/// Hides all ten textures, so that exactly one is visible after each goal that passes.
	/// </summary>
	void DeactivateAll()
		{
		mission1.active = false;
		mission2.active = false;
		mission3.active = false;
		mission4.active = false;
		mission5.active = false;
		mission6.active = false;
		mission7.active = false;
		mission8.active = false;
		mission9.active = false;
		mission10.active = false;
		}
}
