/*
 * Builds the end-of-innings screen and handles its two buttons. Start may show an ad, saves a new
 * top score, and writes the result, total, over count and mistakes percentage from static match
 * state in Timing, GameControl and Initialise. Update then reads the first touch to open the
 * sponsor link, restart the match by resetting the saved innings keys, or go to the WorldTour
 * scene.
 */
using UnityEngine;

public class Out : MonoBehaviour {
	
	public GUIText winOrLose;
	public GUIText readyScreenOver;
	public GUIText readyScreenMistakes;
	public GUIText readyScreenTotal;
	public GUIText description;
	
	public GUITexture betwayAD;
	
	public GUITexture GUIQuit;
	public GUITexture GUIQuitA;
	public GUITexture GUIRepeat;
	public GUITexture GUIRepeatA;
	
	public AudioSource soundMenu;
	public AudioSource soundClick;
	
	public int adInt;
	public bool adJustShown;
	
	string countryBattingText;
	string countryBowlerText;
	public GUIText bowlingTeam;
	
	void Start () {
		
		// Random.Range with int bounds excludes the upper bound, so adInt is 0 or 1. A roll of 1
		// shows an interstitial only once 30 seconds have passed since startup, and 0 shows the
		// in-scene banner texture. Players with IAPUnlocked set see neither.
		adInt = Random.Range(0, 2);
		if (PlayerPrefs.GetInt ("IAPUnlocked") == 0) {
			if(adInt == 1 && Time.time >= 30.0f) {
				
				betwayAD.active = false;
				InMobiAndroid.showInterstitial ();
				InMobiAndroid.loadInterstitial("INMOBI_PLACEMENT_ID");
				
			}
			
			else if(adInt == 0) {
				
				betwayAD.active = true;
				
			}
		}
		
		countryBattingText = CountryIDToString.GetBattingTeam();
		countryBowlerText = CountryIDToString.GetBowlingTeam();
		
		soundMenu = GameObject.FindWithTag("SoundMenu").audio;
		soundClick = GameObject.FindWithTag("SoundClick").audio;
		
		GUIQuitA.active = false;
		GUIRepeatA.active = false;
		
		// GetInt returns 0 for a missing key, so the first finished innings with any score sets
		// TopScore. An equal score rewrites the same value.
		if (Timing.scoreCurrent >= PlayerPrefs.GetInt("TopScore")) {
			PlayerPrefs.SetInt("TopScore", Timing.scoreCurrent);
		}
		
		// required holds the runs still needed, and zero or below counts as a win. The margin is
		// the wickets in hand: 3 lost gives "by 7 wickets", and 9 lost gives the singular "by 1
		// wicket."
		if (GameControl.required <= 0) {
			winOrLose.text = "You Win!";
			readyScreenTotal.text = Initialise.wicketsLost + " / " + Timing.scoreCurrent;
			if ((10 - Initialise.wicketsLost) != 1) {
				description.text = countryBattingText + " beat \n" + countryBowlerText + " by " + (10 - Initialise.wicketsLost) + " wickets.";
			}
			else {
				description.text = countryBattingText + " beat \n" + countryBowlerText + " by " + (10 - Initialise.wicketsLost) + " wicket.";
			}
		}
		
		else if (GameControl.required > 0) {
			winOrLose.text = "You Lose!";
			readyScreenTotal.text = Timing.scoreCurrent+"";
			if ((GameControl.required) != 1) {
				description.text = countryBowlerText + " beat \n" + countryBattingText + " by " + GameControl.required + " runs.";	
			}
			else {
				description.text = countryBowlerText + " beat \n" + countryBattingText + " by " + GameControl.required + " run.";	
			}
		}
		// Joins overs and balls with a dot, so countOvers 3 and countBalls 4 show "Over 3.4".
		readyScreenOver.text = "Over " + Initialise.countOvers + "." + GameControl.countBalls;
		// Formatted to one decimal, so 42.37 shows "42.4%". Anything from 100 up is clamped to
		// "100%".
		if(GameControl.mistakesValue < 100) {
			readyScreenMistakes.text = GameControl.mistakesValue.ToString ("f1") + "%";
		}
		else if (GameControl.mistakesValue >= 100) {
			readyScreenMistakes.text = "100%";
		}
	}
	
	void Update () {
		
		// Only the first touch is read, and any touch at all removes the ad banner.
		if (Input.touchCount>0) {
			Touch touch = Input.touches[0];
			InMobiAndroid.destroyBanner ();
			if (betwayAD.HitTest (touch.position) && touch.phase == TouchPhase.Began) {
				Application.OpenURL ("http://sports.betway.com/?s=AFFILIATE_ID&a=sports");
			}
			if (GUIRepeat.HitTest (touch.position)) {
				if(touch.phase == TouchPhase.Began) {
					GUIRepeatA.active = true;
					soundClick.audio.Play ();
				}
				// Writes the same keys ShotResult saves on a wicket, returning them to a fresh
				// innings (ball 1, everything else 0) before Main loads.
				if(touch.phase == TouchPhase.Ended) {
					PlayerPrefs.SetInt("countBalls", 1);
					PlayerPrefs.SetInt("countOvers", 0);
					PlayerPrefs.SetInt("countTotal", 0);
					PlayerPrefs.SetInt("wicketsLost", 0);
					PlayerPrefs.SetInt("scoreCurrent", 0);
					PlayerPrefs.SetInt("NotFirstWicket", 0);
					PlayerPrefs.SetInt("countTotalMatch", 0);
					PlayerPrefs.SetInt("countTotalMatchInit", 0);
					GUIRepeatA.active = false;
					Application.LoadLevel("Main");
				}
			}
			if (GUIQuit.HitTest (touch.position)) {
				// Began shows the pressed texture and plays the click. The scene change waits for
				// Ended, so a touch released off the button does nothing.
				if(touch.phase == TouchPhase.Began) {
					GUIQuitA.active = true;
					soundClick.audio.Play ();
				}
				if(touch.phase == TouchPhase.Ended) {
					Application.LoadLevel("WorldTour");
					GUIQuitA.active = false;
				}
			}
		}
	}
}
