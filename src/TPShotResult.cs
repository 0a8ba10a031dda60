/*
 * Turns a shot's outcome into on-screen feedback and score bookkeeping. Start caches the run and
 * out GUI textures and their animations in static fields and hides them, so other scripts such as
 * TPTiming can start the static coroutine ShowResultDelay. Runs gathered from trigger zones build
 * up in incrementalRuns and are credited once in FixedUpdate. A dismissal saves the match state to
 * PlayerPrefs and loads the next scene, where TPInitialise reads NotFirstWicket.
 */
using UnityEngine;
using System.Collections;

public class TPShotResult : MonoBehaviour {
	
		public static GUITexture guiFour;
		public static Animation guiFourAnim;
		public static GUITexture guiSix;
		public static Animation guiSixAnim;
		public static GUITexture guiOne;
		public static Animation guiOneAnim;
		public static GUITexture guiTwo;
		public static Animation guiTwoAnim;
		public static GUITexture guiThree;
		public static Animation guiThreeAnim;
		public static GUITexture guiOut;
		public static Animation guiOutAnim;
		
		/// <summary>
		/// Guards the out branch: Start sets it and the first dismissal clears it, so any further
		/// out result in the same scene load is ignored.
		/// </summary>
		public static bool outFlag;
	
		public GameObject oneRun;
		public static bool resultFlag;
		public static int sixHit;
		
		public static float shotDelay;
		public static int shotResultID;
		
		public int mission3Track;
		public static int incrementalRuns;
		
			
		void Start () 
		{
				outFlag = true;
				// Make dashboard hold the batsman
				TPGameControl.holdTime = 6;	
				incrementalRuns = 0;
				sixHit = 0;	
				// !Initialisations 
				guiOne = GameObject.FindGameObjectWithTag("GUIOne").guiTexture;
				guiOneAnim = GameObject.FindGameObjectWithTag("GUIOne").animation;
						
				guiTwo = GameObject.FindGameObjectWithTag("GUITwo").guiTexture;
				guiTwoAnim = GameObject.FindGameObjectWithTag("GUITwo").animation;
			
				guiThree = GameObject.FindGameObjectWithTag("GUIThree").guiTexture;
				guiThreeAnim = GameObject.FindGameObjectWithTag("GUIThree").animation; 
				
				guiFour = GameObject.FindGameObjectWithTag("GUIFour").guiTexture;
				guiFourAnim = GameObject.FindGameObjectWithTag("GUIFour").animation;
				
				guiSix = GameObject.FindWithTag("GUISix").guiTexture;
				guiSixAnim = GameObject.FindWithTag("GUISix").animation;
				
				guiOut = GameObject.FindWithTag("GUIOut").guiTexture;
				guiOutAnim = GameObject.FindWithTag("GUIOut").animation;
				
				// Find 1 run object
				oneRun = GameObject.FindWithTag("OneRun");	
				
				// Turn off all guiTextures (false)
				guiOne.enabled = false;
				guiTwo.enabled = false;
				guiThree.enabled = false;
				guiFour.enabled = false;
				guiFour.enabled = false;
				guiSix.enabled = false;
				guiOut.enabled = false;
				
				// Missions
				
					// Mission 3
					mission3Track = 0;
			
		}
		
		void FixedUpdate()
		{
			// Credits the accumulated runs only after gameTime reaches 6 and while resultFlag is
			// set; clearing the flag at the end credits each result once.
			if(TPGameControl.gameTime>=6f)
			if(resultFlag)
			{				
				// StartCoroutine runs only up to the first yield, and the coroutine waits there
				// even with a zero delay, so on the seventh ball its overScore addition lands
				// after the reset below.
				StartCoroutine(ShowResultDelay(incrementalRuns, 0f));
				Timing.scoreCurrent += incrementalRuns;
				if(TPGameControl.countBalls == 7)
				{
					sixHit = 0;	
					TPGameControl.overScore = 0;	
					TPGameControl.missionSixes = 0;
				}
				resultFlag = false;
			}	
		}
	
	void OnTriggerEnter(Collider other)
	{
		
		// Every run-zone tag adds exactly one, whatever its name; for example, entering the OneRun
		// and TwoRuns zones in one shot gives incrementalRuns 2.
		if(other.gameObject.tag == "SixRuns")
		{	
			incrementalRuns ++;
		} 
		if(other.gameObject.tag == "FiveRuns")
		{	
			incrementalRuns ++;
		} 
		if(other.gameObject.tag == "FourRuns")
		{	
			incrementalRuns ++;
		} 
		if(other.gameObject.tag == "ThreeRuns")
		{	
			incrementalRuns ++;
		} 
		if(other.gameObject.tag == "TwoRuns")
		{	
			incrementalRuns ++;
		} 
		if(other.gameObject.tag == "OneRun")
		{	
			incrementalRuns ++;
		} 
	}	
	
	/// <summary>
	/// Results 1, 2, 3, 4 and 6 show their text, play the zoom animation and add the same number to
	/// overScore, and 10 means out. Any other ID, including 0 or 5, only waits and then does
	/// nothing.
	/// </summary>
	public static IEnumerator ShowResultDelay(int shotResultID, float shotDelay)
	{
		yield return new WaitForSeconds(shotDelay);
		
	
		if (shotResultID == 1)
		{
			guiOne.enabled = true;
			guiOneAnim.animation.Play("zoom_text");
			TPGameControl.overScore ++; 
		}
		
		
		if (shotResultID == 2)	
		{
			guiTwo.enabled = true;
			guiTwoAnim.animation.Play("zoom_text");
			Sounds.ApplauseSmall();
			TPGameControl.overScore += 2;
		
		}
		
		
		if (shotResultID == 3)	
		{
			guiThree.enabled = true;
			guiThreeAnim.animation.Play("zoom_text");
			Sounds.ApplauseSmall();
			TPGameControl.overScore += 3;
		}
		
		if (shotResultID == 4)
		{
			guiFour.enabled = true;
			guiFourAnim.animation.Play("zoom_text");
			Sounds.ApplauseMedium();
			TPGameControl.overScore += 4;
			Fireworks.fourEffectOn = true;
		}
		
		if (shotResultID == 6)
		{
			guiSix.enabled = true;
			guiSixAnim.animation.Play("zoom_text");
			Sounds.ApplauseLarge();
			TPGameControl.missionSixes ++;
			TPGameControl.overScore += 6;
			Fireworks.sixEffectOn = true;
			
		}	
		
		if (shotResultID == 10 && outFlag)	
		{		
			outFlag = false;
		
			TPInitialise.wicketsLost ++;
			
			// The counters are saved before LoadLevel so the next scene can restore them from
			// PlayerPrefs.
			PlayerPrefs.SetInt("countBalls", TPGameControl.countBalls);
			PlayerPrefs.SetInt("countOvers", TPInitialise.countOvers);
			PlayerPrefs.SetInt("countTotal", TPGameControl.countTotal);
			PlayerPrefs.SetInt("countTotalMatch", TPGameControl.countTotalMatch);
			PlayerPrefs.SetInt("countTotalMatchInit", TPInitialise.countTotalMatchInit);
			PlayerPrefs.SetInt("wicketsLost",TPInitialise.wicketsLost);
			PlayerPrefs.SetInt("scoreCurrent",Timing.scoreCurrent);
			PlayerPrefs.SetInt("NotFirstWicket",1);
			// Ten wickets ends the innings in the Out scene, and anything less loads the
			// changeover scene; for example, the test start of 4 wickets becomes 5 here.
			if (TPInitialise.wicketsLost >= 10)
			{
				Application.LoadLevel("Out");
			}
			else if (TPInitialise.wicketsLost < 10)
			{
				Application.LoadLevel("Main_changeoverTwoPlayer");
			}
		}	
	}
}
