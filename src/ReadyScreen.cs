/*
 * Fills the pre-ball status panel. Start resolves the team, batter and bowler names and shows one
 * flag per side. Update rewrites the score, target, overs and the current and required run rates
 * every frame from static match state. The bowler name goes into a public static field that any
 * script can read.
 */
using UnityEngine;

public class ReadyScreen : MonoBehaviour {
	
	public GUIText over;
	public GUIText readyTopLine;
	public GUIText readyTotal;
	public GUIText readyChasing;
	
	public GUIText runRate;
	public GUIText runRateRequired;
	float runRateValue;
	float runRateRequiredValue;
	
	public GUIText battingTeam;
	public GUIText batter;
	string countryBattingText;
	
	string[] batterArray;
	string batterName;
	
	public GUIText bowlingTeam;
	public GUIText bowler;
	string countryBowlerText;
	public static string bowlerName;
	
	public GUITexture flagBatAus;
	public GUITexture flagBatBan;
	public GUITexture flagBatEng;
	public GUITexture flagBatInd;
	public GUITexture flagBatNZ;
	public GUITexture flagBatPak;
	public GUITexture flagBatSA;
	public GUITexture flagBatSL;
	public GUITexture flagBatWI;
	
	public GUITexture flagBowlAus;
	public GUITexture flagBowlBan;
	public GUITexture flagBowlEng;
	public GUITexture flagBowlInd;
	public GUITexture flagBowlNZ;
	public GUITexture flagBowlPak;
	public GUITexture flagBowlSA;
	public GUITexture flagBowlSL;
	public GUITexture flagBowlWI;
	
	void Start () {
		countryBattingText = CountryIDToString.GetBattingTeam();
		batterArray = BatterNames.GetBatterNameArray();
		// The batter at the crease is the entry indexed by wickets lost, so entry 0 before any
		// wicket.
		batterName = batterArray[PlayerPrefs.GetInt("wicketsLost")];
		
		countryBowlerText = CountryIDToString.GetBowlingTeam();
		bowlerName = BowlerNames.GetBowlerName();
		
		// Each Deactivate call runs before its Get call, so an ID outside 0 to 8 leaves that side
		// with no flag rather than a stale one.
		DeactivateAllBatFlags ();
		GetBatFlag();
		DeactivateAllBowlFlags ();
		GetBowlFlag();
	}
	
	void Update () {
		readyTotal.text = Timing.scoreCurrent + "";
		// Spreads the remaining runs over the overs left, from 20 overs when isODI is 0 and from
		// 50 when it is 1. With target 150, score 90 and 12 overs done at isODI 0, the rate is 60
		// / 8 = 7.5. Any other isODI value keeps the previous frame's figure.
		if (PlayerPrefs.GetInt ("isODI") == 0) {
			runRateRequiredValue = (Initialise.target - Timing.scoreCurrent) / (float)(20 - Initialise.countOvers);
		} else if (PlayerPrefs.GetInt ("isODI") == 1) {
			runRateRequiredValue = (Initialise.target - Timing.scoreCurrent) / (float)(50 - Initialise.countOvers);			
		}
		// Before the first over is finished the current rate would divide by zero, so it shows 0.
		if(Initialise.countOvers == 0) {
			runRateValue = 0.0f;
		}
		else {
			// The float cast makes 90 runs in 12 overs give 7.5 rather than the integer 7.
			runRateValue = Timing.scoreCurrent / (float)Initialise.countOvers;
		}
		
			readyTopLine.text = Initialise.countryName + " vs. " + Initialise.oppositionName;
			over.text = "Over " + Initialise.countOvers;
			readyTotal.text = Timing.scoreCurrent + "";
			readyChasing.text = Initialise.target + "";
			// Rounds to two decimals, so 7.456 becomes 746 / 100 = 7.46. Float text drops trailing
			// zeros, so 7.5 shows as "7.5".
			runRateRequired.text = (Mathf.Round(runRateRequiredValue * 100) / 100) + "";
			runRate.text = (Mathf.Round(runRateValue * 100) / 100) + "";
			battingTeam.text = countryBattingText;
			batter.text = batterName;
			bowlingTeam.text = countryBowlerText;
			bowler.text = bowlerName;
		}
		
	/// <summary>
	/// Hides all nine batting flags. It must run before GetBatFlag, which only switches one on.
	/// </summary>
	public void DeactivateAllBatFlags() {
		flagBatAus.active = false;
		flagBatBan.active = false;
		flagBatEng.active = false;
		flagBatInd.active = false;
		flagBatNZ.active = false;
		flagBatPak.active = false;
		flagBatSA.active = false;
		flagBatSL.active = false;
		flagBatWI.active = false;
	}
	
	public void DeactivateAllBowlFlags() {
		flagBowlAus.active = false;
		flagBowlBan.active = false;
		flagBowlEng.active = false;
		flagBowlInd.active = false;
		flagBowlNZ.active = false;
		flagBowlPak.active = false;
		flagBowlSA.active = false;
		flagBowlSL.active = false;
		flagBowlWI.active = false;
	}
	
	/// <summary>
	/// CountryID 0 to 8 picks the batting flag in the order the fields are declared. The ifs are
	/// independent, but each ID matches at most one of them.
	/// </summary>
	public void GetBatFlag() {
		if (PlayerPrefs.GetInt ("CountryID") == 0) {
				flagBatAus.active = true;
			}
			if (PlayerPrefs.GetInt ("CountryID") == 1) {
				flagBatBan.active = true;
			}
			if (PlayerPrefs.GetInt ("CountryID") == 2) {
				flagBatEng.active = true;
			}
			if (PlayerPrefs.GetInt ("CountryID") == 3) {
				flagBatInd.active = true;
			}
			if (PlayerPrefs.GetInt ("CountryID") == 4) {
				flagBatNZ.active = true;
			}
			if (PlayerPrefs.GetInt ("CountryID") == 5) {
				flagBatPak.active = true;
			}
			if (PlayerPrefs.GetInt ("CountryID") == 6) {
				flagBatSA.active = true;
			}
			if (PlayerPrefs.GetInt ("CountryID") == 7) {
				flagBatSL.active = true;
			}
			if (PlayerPrefs.GetInt ("CountryID") == 8) {
				flagBatWI.active = true;
			}
	}
	/// <summary>
	/// Uses the same mapping as GetBatFlag, driven by OppositionID for the bowling side.
	/// </summary>
	public void GetBowlFlag() {
		if (PlayerPrefs.GetInt ("OppositionID") == 0) {
				flagBowlAus.active = true;
			}
			if (PlayerPrefs.GetInt ("OppositionID") == 1) {
				flagBowlBan.active = true;
			}
			if (PlayerPrefs.GetInt ("OppositionID") == 2) {
				flagBowlEng.active = true;
			}
			if (PlayerPrefs.GetInt ("OppositionID") == 3) {
				flagBowlInd.active = true;
			}
			if (PlayerPrefs.GetInt ("OppositionID") == 4) {
				flagBowlNZ.active = true;
			}
			if (PlayerPrefs.GetInt ("OppositionID") == 5) {
				flagBowlPak.active = true;
			}
			if (PlayerPrefs.GetInt ("OppositionID") == 6) {
				flagBowlSA.active = true;
			}
			if (PlayerPrefs.GetInt ("OppositionID") == 7) {
				flagBowlSL.active = true;
			}
			if (PlayerPrefs.GetInt ("OppositionID") == 8) {
				flagBowlWI.active = true;
			}
	}
}
