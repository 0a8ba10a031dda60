/*
 * Scores each delivery and announces it. Trigger zones the collider enters add to incrementalRuns.
 * Once GameControl.gameTime reaches 6 and resultFlag is raised, FixedUpdate adds those runs to the
 * score and passes the count to ShowResultDelay. That coroutine shows the matching popup, applause
 * and effect, or on code 10 records a wicket, saves the innings to PlayerPrefs and loads the next
 * scene. The state lives in static fields shared with other scripts and the static coroutine.
 */
using UnityEngine;
using System.Collections;

public class ShotResult : MonoBehaviour {
	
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
	
	public static bool outFlag;
	public static float shotDelay;
	
	public static int shotResultID;
	
	public GameObject oneRun;
	
	public static bool resultFlag;
	
	public static int sixHit;
	
	public int mission3Track;
	
	public static int incrementalRuns;
	
	void Start () {
		
		// Start runs each time the scene loads, re-arming the one-wicket guard and clearing the
		// run counters.
		outFlag = true;
		GameControl.holdTime = 6;
		incrementalRuns = 0;
		sixHit = 0;
		
		guiOne = GameObject.FindGameObjectWithTag ("GUIOne").guiTexture;
		guiOneAnim = GameObject.FindGameObjectWithTag ("GUIOne").animation;
		guiTwo = GameObject.FindGameObjectWithTag ("GUITwo").guiTexture;
		guiTwoAnim = GameObject.FindGameObjectWithTag ("GUITwo").animation;
		guiThree = GameObject.FindGameObjectWithTag ("GUIThree").guiTexture;
		guiThreeAnim = GameObject.FindGameObjectWithTag ("GUIThree").animation;
		
		guiFour = GameObject.FindGameObjectWithTag ("GUIFour").guiTexture;
		guiFourAnim = GameObject.FindGameObjectWithTag ("GUIFour").animation;
		guiSix = GameObject.FindWithTag ("GUISix").guiTexture;
		guiSixAnim = GameObject.FindWithTag ("GUISix").animation;
		
		guiOut = GameObject.FindWithTag ("GUIOut").guiTexture;
		guiOutAnim = GameObject.FindWithTag ("GUIOut").animation;
		
		oneRun = GameObject.FindWithTag ("OneRun");
		
		guiOne.enabled = false;	
		guiTwo.enabled = false;	
		guiThree.enabled = false;	
		guiFour.enabled = false;	
		guiFour.enabled = false;	
		guiSix.enabled = false;	
		guiOut.enabled = false;	

		mission3Track = 0;
	}
	
	void FixedUpdate () {
		
		// resultFlag is raised outside this script and cleared here, so the runs are added once
		// per raised flag.
		if (GameControl.gameTime >= 6.0f && resultFlag) {
			StartCoroutine(ShowResultDelay(incrementalRuns,0.0f));
			Timing.scoreCurrent += incrementalRuns;
			// When countBalls reaches 7, the per-over counters sixHit, overScore and missionSixes
			// are zeroed.
			if(GameControl.countBalls == 7) {
				sixHit = 0;
				GameControl.overScore = 0;
				GameControl.missionSixes = 0;
			}
			resultFlag = false;
		}
	}
	
	void OnTriggerEnter(Collider other) {
		// Every run zone adds exactly one whatever its tag, so the total is the number of zones
		// entered; crossing three zones scores 3.
		if(other.gameObject.tag == "SixRuns") {
			incrementalRuns += 1;
		}
		
		if(other.gameObject.tag == "FiveRuns") {
			incrementalRuns += 1;
		}
		
		if(other.gameObject.tag == "FourRuns") {
			incrementalRuns += 1;
		}
		
		if(other.gameObject.tag == "ThreeRuns") {
			incrementalRuns += 1;
		}
		
		if(other.gameObject.tag == "TwoRuns") {
			incrementalRuns += 1;
		}
		
		if(other.gameObject.tag == "OneRun") {
			incrementalRuns += 1;
		}
		
		
	}
	
	/// <summary>
	/// The parameters shadow the static fields of the same names. Codes 1, 2, 3, 4 and 6 each show
	/// their popup and add that many to overScore. Any other value except 10 shows nothing.
	/// </summary>
	public static IEnumerator ShowResultDelay(int shotResultID, float shotDelay) {
		yield return new WaitForSeconds(shotDelay);
		if (shotResultID == 1) {
			guiOne.enabled = true;
			guiOneAnim.animation.Play("zoom_text");
			GameControl.overScore += 1;
		}
		if (shotResultID == 2) {
			guiTwo.enabled = true;
			guiTwoAnim.animation.Play("zoom_text");
			Sounds.ApplauseSmall ();
			GameControl.overScore += 2;
		}
		if (shotResultID == 3) {
			guiThree.enabled = true;
			guiThreeAnim.animation.Play("zoom_text");
			Sounds.ApplauseSmall ();
			GameControl.overScore += 3;
		}
		if (shotResultID == 4) {
			guiFour.enabled = true;
			guiFourAnim.animation.Play("zoom_text");
			Sounds.ApplauseMedium ();
			GameControl.overScore += 4;
			Fireworks.fourEffectOn = true;
		}
		if (shotResultID == 6) {
			guiSix.enabled = true;
			guiSixAnim.animation.Play("zoom_text");
			Sounds.ApplauseLarge ();
			GameControl.missionSixes += 1;
			GameControl.overScore += 6;
			Fireworks.sixEffectOn = true;
		}
		
		// outFlag lets only the first code-10 call count a wicket, until Start re-arms it.
		if (shotResultID == 10 && outFlag) {
			
			outFlag = false;
			Initialise.wicketsLost += 1;
			
			// Persists the ball, over and match counters, wickets and score to PlayerPrefs before
			// the scene change, and sets NotFirstWicket to 1.
			PlayerPrefs.SetInt("countBalls", GameControl.countBalls);
			PlayerPrefs.SetInt("countOvers", Initialise.countOvers);
			PlayerPrefs.SetInt("countTotal", GameControl.countTotal);
			PlayerPrefs.SetInt("countTotalMatch", GameControl.countTotalMatch);
			PlayerPrefs.SetInt ("countTotalMatchInit", Initialise.countTotalMatchInit);
			
			PlayerPrefs.SetInt("wicketsLost", Initialise.wicketsLost);
			PlayerPrefs.SetInt("scoreCurrent", Timing.scoreCurrent);
			PlayerPrefs.SetInt ("NotFirstWicket", 1);
			
			// Ten wickets ends the innings on the Out scene; fewer go to Main_changeover.
			if (Initialise.wicketsLost >= 10) {
				Application.LoadLevel ("Out");
			
			}
			else if (Initialise.wicketsLost < 10) {
				Application.LoadLevel ("Main_changeover");
			}
		}
	}
}
