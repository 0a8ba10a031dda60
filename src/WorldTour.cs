/*
 * Runs a 50-match tour screen where the player steps through matches with buttons or horizontal
 * swipes. Each step moves matchCount, reloads that match's chase scenario through CheckValues, and
 * refreshes the lock overlay through ExecuteLocks. CheckValues writes the scenario into
 * PlayerPrefs keys, and Update rebuilds every text from those keys each frame, then switches on
 * the opposition's image, dot and flag. Images are cleared before CheckValues, so only the new
 * opposition's set comes back on. Pressing play against the player's own country enters a mode
 * where list navigation and swipes are off and the choose-new button becomes live.
 */
using UnityEngine;
using System.Collections;

public class WorldTour : MonoBehaviour
{
	/// <summary>
	/// Set to Time.time whenever a swipe moves the list.
	/// </summary>
	float tapTime;
	bool hitFlag;
	/// <summary>
	/// Swipe gate shared by every instance: 1 lets a swipe move the list, 0 blocks swipes until
	/// ResetTouchable sets it back after 0.2 seconds, so one drag moves only one match.
	/// </summary>
	public static int Touchable;
	Vector2 touchDelta;
	/// <summary>
	/// Per-frame swipe movement as a percentage of screen width and height, not a screen position.
	/// </summary>
	Vector2 normalisedPos;
	
	public GUIText loading;
	
	public GUITexture lockBGA;
	public GUITexture lockBGB;
	public GUITexture padlock;
	public GUITexture unlock;
	public GUITexture unlockA;
	public GUIText unlockText;
	
	/// <summary>
	/// True while the skip offer is showing; Update recomputes it every frame and the skip tap
	/// requires it.
	/// </summary>
	bool missionSkip;
	
	public string bowlingTeamString;
	/// <summary>
	/// Match shown on screen, kept between 1 and 50 by the list moves. Static so the static
	/// CheckValues can read it; it can differ from the saved currentMatch while browsing.
	/// </summary>
	public static int matchCount;
	
	public GUITexture AusImg;
	public GUITexture BanImg;
	public GUITexture EngImg;
	public GUITexture PakImg;
	public GUITexture WIImg;
	public GUITexture SLImg;
	public GUITexture NZImg;
	public GUITexture IndImg;
	public GUITexture SAImg;	
	
	/// <summary>
	/// Set when play is pressed against the player's own country; it disables the list buttons and
	/// swipes and enables the choose-new button.
	/// </summary>
	bool changePlayerMode;
	
	public Animation flagsMoving;
	public Animation movingSecond;
	public GameObject changePlayerForce;
	
	public GUITexture AusDot;
	public GUITexture BanDot;
	public GUITexture EngDot;
	public GUITexture PakDot;
	public GUITexture WIDot;
	public GUITexture SLDot;
	public GUITexture NZDot;
	public GUITexture IndDot;
	public GUITexture SADot;
	
	public GUITexture AusFlag;
	public GUITexture BanFlag;
	public GUITexture EngFlag;
	public GUITexture PakFlag;
	public GUITexture WIFlag;
	public GUITexture SLFlag;
	public GUITexture NZFlag;
	public GUITexture IndFlag;
	public GUITexture SAFlag;
	
	public GUIText matchListText;
	public GUIText oppositionText;
	public GUIText venueText;
	public GUIText situation;
	public GUIText remainingWickets;
	public GUIText remainingRuns;
	public GUIText T20orODI;
	
	public GUITexture missionSkipButton;
	public GUIText missionSkipText;
	
	public GUITexture backwardListButton;
	public GUITexture backwardListButtonA;
	
	public GUITexture forwardListButton;
	public GUITexture forwardListButtonA;
	
	public GUITexture playButton;
	public GUITexture playButtonA;
	
	public GUITexture backButton;	
	public GUITexture backButtonA;
	
	public GUITexture chooseNew;
	public GUITexture chooseNewA;
	
	/// <summary>
	/// Scenario values for the shown match, filled by CheckValues and then copied to PlayerPrefs,
	/// which is where Update reads them.
	/// </summary>
	public static int wicketsLostSelect, targetSelect, countOversSelect, currentScoreSelect;
	/// <summary>
	/// Opposition index 0 to 8; Update maps each value to a country name, a venue and an image set.
	/// </summary>
	public static int oppositionIDSelect;
	
	void Start(){
		
		// A saved current match restores the position; otherwise the tour starts at match 1 and
		// that value is saved.
		if(PlayerPrefs.HasKey("currentMatch")){
			
			matchCount = PlayerPrefs.GetInt("currentMatch");
		}
		else{
			
			matchCount = 1;
			PlayerPrefs.SetInt("currentMatch", 1);		
		}		
		// Key m1 is set to 1 on every start, before the completion check runs.
		PlayerPrefs.SetInt("m1", 1);		
		// checkComplete runs before ExecuteLocks, which only reads MissionCompleteCheck.unlocked
		// to choose the overlay.
		MissionCompleteCheck.checkComplete();
		ExecuteLocks();
		
		loading.active = false;
		unlockA.active = false;
		
		// The skip offer starts hidden; Update decides every frame whether to show it.
		missionSkipButton.active = false;
		missionSkipText.active = false;
		
		missionSkip = false;
		// Touchable is static, so it is reset here rather than keeping whatever value an earlier
		// instance left.
		Touchable = 1;
		
		changePlayerForce.active = false;
		changePlayerMode = false;
		
		// Hide every image before CheckValues picks the opposition. Update only ever switches
		// images on, so anything left over would stay visible.
		ClearAllImages();
		
		SetNewInit();
		// CheckValues fills the PlayerPrefs keys that Update reads, so the first frame already
		// shows this match's scenario.
		CheckValues();
		
		// Pressed-state overlays start hidden; each is shown on touch Began and hidden again on
		// Ended.
		backButtonA.active = false;
		playButtonA.active = false;
		forwardListButtonA.active = false;
		backwardListButtonA.active = false;
		chooseNewA.active = false;
	}
	
	/// <summary>
	/// Hides the image, dot and flag of all nine countries; every caller follows with CheckValues
	/// so that Update lights only the current opposition's set.
	/// </summary>
	void ClearAllImages(){
						
		AusImg.active = false;
		BanImg.active = false;
		EngImg.active = false;
		PakImg.active = false;
		WIImg.active = false;
		SLImg.active = false;
		NZImg.active = false;
		IndImg.active = false;
		SAImg.active = false;
		
		AusDot.active = false;
		BanDot.active = false;
		EngDot.active = false;
		PakDot.active = false;
		WIDot.active = false;
		SLDot.active = false;
		NZDot.active = false;
		IndDot.active = false;
		SADot.active = false;
		
		AusFlag.active = false;
		BanFlag.active = false;
		EngFlag.active = false;
		PakFlag.active = false;
		WIFlag.active = false;
		SLFlag.active = false;
		NZFlag.active = false;
		IndFlag.active = false;
		SAFlag.active = false;
		
	}
	
	/// <summary>
	/// Moves to the next match but never past 50: at 49 it steps to 50, and at 50 nothing happens,
	/// not even the animation.
	/// </summary>
	void ForwardOne(){
			
		if(matchCount <= 49){
			
			// The transition animations start before the index changes. The images are then
			// cleared, and Update lights the new opposition's set on its next run.
			flagsMoving.animation.Play("worldTour_right");
			movingSecond.animation.Play("worldTour_rightA");
			
			// The index moves first, then checkComplete, clearing and CheckValues, and
			// ExecuteLocks comes last so the overlay uses the unlocked state left after the check.
			matchCount++;
			MissionCompleteCheck.checkComplete();
			ClearAllImages();
			CheckValues();
			
			ExecuteLocks();
		}
		
	}
	
	/// <summary>
	/// Mirror of ForwardOne with a floor of 1: at match 1 nothing happens.
	/// </summary>
	void BackwardOne(){
		
		if(matchCount > 1){
			
			flagsMoving.animation.Play("worldTour_left");
			movingSecond.animation.Play("worldTour_leftA");
			
			matchCount--;
			MissionCompleteCheck.checkComplete();
			ClearAllImages();
			CheckValues();
			
			ExecuteLocks();
		}
	}
	
	void Update(){
		
		// The skip offer appears only when all four hold: the flag is 1, the skip is unused, the
		// screen shows the saved current match, and that match is neither 10 nor the last.
		// missionSkip also guards the tap below, so a hidden button cannot be pressed.
		if(PlayerPrefs.GetInt("FacebookActiveB") == 1 && PlayerPrefs.GetInt("skipUsed") == 0 && PlayerPrefs.GetInt("currentMatch") == matchCount && matchCount != 10 && matchCount != 50){
			
			missionSkip = true;
			missionSkipButton.active = true;
			missionSkipText.active = true;
			
		}
		else{
			
			missionSkip = false;
			missionSkipButton.active = false;
			missionSkipText.active = false;
			
		}
						
		// Name of the bowling side for the situation line, fetched every frame.
		bowlingTeamString = CountryIDToString.GetBowlingTeam();
		
		matchListText.text = "Match "+matchCount+"/50";
		oppositionText.text = PlayerPrefs.GetInt("OppositionID").ToString();
		venueText.text = PlayerPrefs.GetInt("OppositionID").ToString();
		// TargetInit holds the target, so the opposition's score shown is one less. For match 1, a
		// target of 150 gives "scored 149", and the player line reads "lost 4/130 in 15 overs",
		// wickets before runs.
		situation.text = bowlingTeamString+" have \nscored "+(PlayerPrefs.GetInt("TargetInit")-1)+". You have \nlost "+PlayerPrefs.GetInt("wicketsLostInit")+"/"+ PlayerPrefs.GetInt("currentScoreInit")+" in "+ PlayerPrefs.GetInt("countOversInit")+ " overs";
		
		// isODI picks the innings length: 0 means 20 overs and 1 means 50, while any other value
		// leaves the previous texts. Match 1 gives 150 − 130 = 20 required from 20 − 15 = 5 overs;
		// match 4 gives 310 − 251 = 59 from 50 − 44 = 6 overs.
		if(PlayerPrefs.GetInt("isODI") == 0){			
			T20orODI.text = "Twenty20 International";
			remainingRuns.text = (PlayerPrefs.GetInt("TargetInit")-PlayerPrefs.GetInt("currentScoreInit"))+" required from "+(20-PlayerPrefs.GetInt("countOversInit"))+" overs";
		}
		else if(PlayerPrefs.GetInt("isODI") == 1){			
			T20orODI.text = "One Day International";
			remainingRuns.text = (PlayerPrefs.GetInt("TargetInit")-PlayerPrefs.GetInt("currentScoreInit"))+" required from "+(50-PlayerPrefs.GetInt("countOversInit"))+" overs";
		}
		
		// Match 4 has 9 wickets lost, so it shows 10 − 9 = 1 wicket in hand.
		remainingWickets.text = (10-PlayerPrefs.GetInt("wicketsLostInit"))+" wickets in hand";
		
		// Only the first touch is handled; each button reacts to it when the touch lies over that
		// button.
		if(Input.touchCount > 0){
			
			Touch myTouch = Input.touches[0];			
		
			// Back and forward are blocked during the forced player change, so the shown match
			// cannot move under the prompt.
			if(backwardListButton.HitTest(myTouch.position) && !changePlayerMode){				
		
				if(myTouch.phase == TouchPhase.Began){				
					backwardListButtonA.active = true;
				}
				
				if(myTouch.phase == TouchPhase.Ended){
					
					backwardListButtonA.active = false;
					BackwardOne();					
					
				}
				
			}
			
			if(forwardListButton.HitTest(myTouch.position) && !changePlayerMode){
				
				if(myTouch.phase == TouchPhase.Began){				
					forwardListButtonA.active = true;
				}
				
				if(myTouch.phase == TouchPhase.Ended){
					
					forwardListButtonA.active = false;
					ForwardOne();					
					
				}
			}
			
			// Play works only when the shown match is unlocked, and it acts on touch Began rather
			// than Ended like the other buttons.
			if(playButton.HitTest(myTouch.position) && MissionCompleteCheck.unlocked == 1){
			
				if(myTouch.phase == TouchPhase.Began){		

					playButtonA.active = true;
				
					// A match against the player's own country is not started; the change-player
					// prompt appears instead.
					if(PlayerPrefs.GetInt("CountryID") == PlayerPrefs.GetInt("OppositionID")){
						
						changePlayerForce.active = true;
						changePlayerMode = true;
					}
					else{						
						loading.active = true;
						// NotFirstWicket is cleared to 0 each time a match is launched from this
						// screen.
						PlayerPrefs.SetInt("NotFirstWicket", 0);
						Application.LoadLevel("Main");
					}									
					
				}
				
			}
			
			// Back stays live even during the forced change and returns to MenuMain on release.
			if(backButton.HitTest(myTouch.position)){
			
				if(myTouch.phase == TouchPhase.Began){
					backButtonA.active = true;
				}
				
				if(myTouch.phase == TouchPhase.Ended){
					
					Application.LoadLevel("MenuMain");
				}
			}
			
			// Skip acts on Began and moves one match ahead; the offer is withheld at match 50, so
			// the skip cannot step past 50 from there.
			if(missionSkipButton.HitTest(myTouch.position) && missionSkip){
			
				if(myTouch.phase == TouchPhase.Began){
					
					missionSkipButton.active = false;
					missionSkipText.active = false;	
					
					matchCount++;				
					// unlocked is set to 1 ahead of ExecuteLocks, which removes the overlay when
					// it reads 1.
					MissionCompleteCheck.unlocked = 1;
					MatchComplete.writeComplete();	
					ClearAllImages();
					CheckValues();
					ExecuteLocks();
					
					// Setting skipUsed to 1 hides the offer from then on, because Update requires
					// it to be 0.
					PlayerPrefs.SetInt("skipUsed", 1);					
				}
			}			
					
			// Choose-new responds only while the forced change prompt is up, and it leads to
			// MenuPlayer on release.
			if(chooseNew.HitTest(myTouch.position) && changePlayerMode){
				
				if(myTouch.phase == TouchPhase.Began){				
					chooseNewA.active = true;
				}
				
				if(myTouch.phase == TouchPhase.Ended){
					
					chooseNewA.active = false;					
					Application.LoadLevel("MenuPlayer");					
				}
			}
			            
            // The unlock button leads to MenuMissions past match 10 while IAPUnlocked is 0, the
            // same condition ActivateLocks uses to show it.
            if (unlock.HitTest(myTouch.position) && matchCount > 10 && PlayerPrefs.GetInt("IAPUnlocked") == 0) {

                if (myTouch.phase == TouchPhase.Began) {
                    unlockA.active = true;
                }

                if (myTouch.phase == TouchPhase.Ended) {
                    unlockA.active = false;
                    Application.LoadLevel("MenuMissions");
                }
			}			
		}
		
		
		// These are sequential ifs, but only one can match because oppositionIDSelect holds a
		// single value. An index outside 0 to 8 switches nothing on and leaves the texts set
		// above.
		if(oppositionIDSelect == 0){
			oppositionText.text = "Australia";
			venueText.text = "MCG";
			AusImg.active = true;
			AusDot.active = true;
			AusFlag.active = true;
		}
		if(oppositionIDSelect == 1){
			oppositionText.text = "Bangladesh";
			venueText.text = "Dhakar Stadium";
			BanImg.active = true;
			BanDot.active = true;
			BanFlag.active = true;
		}
		if(oppositionIDSelect == 2){
			oppositionText.text = "England";
			venueText.text = "Lords";
			EngImg.active = true;
			EngDot.active = true;
			EngFlag.active = true;
		}
		if(oppositionIDSelect == 3){
			oppositionText.text = "India";
			venueText.text = "Wankahede";
			IndImg.active = true;
			IndDot.active = true;
			IndFlag.active = true;
		}
		if(oppositionIDSelect == 4){
			oppositionText.text = "New Zealand";
			venueText.text = "Eden Park";
			NZImg.active = true;
			NZDot.active = true;
			NZFlag.active = true;
		}
		if(oppositionIDSelect == 5){
			oppositionText.text = "Pakistan";
			venueText.text = "Sheikh Zayed Stadium";
			PakImg.active = true;
			PakDot.active = true;
			PakFlag.active = true;
		}
		if(oppositionIDSelect == 6){
			oppositionText.text = "South Africa";
			venueText.text = "Kingsmead";
			SAImg.active = true;
			SADot.active = true;
			SAFlag.active = true;
		}
		if(oppositionIDSelect == 7){
			oppositionText.text = "Sri Lanka";
			venueText.text = "Premadasa";
			SLImg.active = true;
			SLDot.active = true;
			SLFlag.active = true;
		}
		if(oppositionIDSelect == 8){
			oppositionText.text = "West Indies";
			venueText.text = "Beausejour";
			WIImg.active = true;
			WIDot.active = true;
			WIFlag.active = true;
		}
		
		
		
		// Swipe handling runs after the buttons in the same frame, only while Touchable is 1 and no
		// forced player change is shown.
		if(Input.touchCount > 0 && Touchable == 1 && !changePlayerMode){
			
			if (Input.GetTouch(0).phase == TouchPhase.Moved){
				
				// deltaPosition is the movement since the last frame, so this measures how fast
				// the finger drags, not how far it has gone in total.
				touchDelta = Input.GetTouch(0).deltaPosition;
				
				// For example, a drag of −15 pixels on a screen 1080 pixels wide gives about −1.39
				// percent, which is past the −1 threshold.
				normalisedPos.x = (touchDelta.x/Screen.width)*100;
				normalisedPos.y = (touchDelta.y/Screen.height)*100;			
				
				// A left drag that is more horizontal than vertical advances to the next match.
				if(normalisedPos.x < -1 && Mathf.Abs(normalisedPos.x) > Mathf.Abs(normalisedPos.y)){
					
					// Touchable drops to 0 before the move, so later frames of the same drag are
					// ignored until ResetTouchable restores it.
					Touchable = 0;
					ForwardOne();					
					tapTime = Time.time;
					StartCoroutine(ResetTouchable());
					
				}
				
				
				// A right drag that is more horizontal than vertical goes back one match.
				if(normalisedPos.x > 1 && Mathf.Abs(normalisedPos.x) > Mathf.Abs(normalisedPos.y)){
					
					Touchable = 0;					
					BackwardOne();					
					tapTime = Time.time;
					StartCoroutine(ResetTouchable());
					
				}				
				

			}
			
		}
		
	}
	
	public static void SetNewInit(){		
		
	}
	
	/// <summary>
	/// Static coroutine started from the instance in Update; after 0.2 seconds of scaled game time
	/// it opens swipes again.
	/// </summary>
	public static IEnumerator ResetTouchable(){
		
		yield return new WaitForSeconds(0.2f);
		
		Touchable = 1;		
	}
	
	/// <summary>
	/// Hides the whole lock overlay, including the unlock button and its text, for an unlocked
	/// match.
	/// </summary>
	public void RemoveLocks(){
		
		lockBGA.active = false;
		lockBGB.active = false;
		padlock.active = false;
		
		unlock.active = false;
		unlockA.active = false;
		unlockText.active = false;
	}
	
	/// <summary>
	/// Shows the lock backgrounds, the padlock and the win-previous message. For matches past 10
	/// without IAPUnlocked, it swaps the padlock for the unlock button and its own message.
	/// </summary>
	public void ActivateLocks(){
		
		lockBGA.active = true;
		lockBGB.active = true;
		padlock.active = true;
		
		unlock.active = false;
		unlockA.active = false;
		
		unlockText.active = true;
        unlockText.text = "Win previous match\nto unlock";

        // For example, match 11 with IAPUnlocked at 0 shows "Unlock full version", while match 10
        // keeps the padlock.
        if (matchCount > 10 && PlayerPrefs.GetInt("IAPUnlocked") == 0) {

            padlock.active = false;
            unlock.active = true;

            unlockText.text = "Unlock full version";
        }
	}
	
	/// <summary>
	/// An unlocked value other than 0 or 1 leaves the overlay as it was.
	/// </summary>
	public void ExecuteLocks(){
		
		if(MissionCompleteCheck.unlocked == 1){
			RemoveLocks();
		}
		else if(MissionCompleteCheck.unlocked == 0){
			ActivateLocks();			
		}
		
	}
	
	
	
	/*
	defining list of matches and associate openetnt and scenario
	*/
	
	public static void CheckValues(){
		
		// Each block is an independent if keyed on matchCount from 1 to 50. It sets the
		// opposition, the player's score, the target, the overs used and the wickets lost, and
		// writes isODI straight away. A matchCount outside 1 to 50 changes none of these, and the
		// old values are written again below.
		if(matchCount == 1){
			oppositionIDSelect = 1; 
			currentScoreSelect = 130;
			targetSelect = 150;
			countOversSelect = 15;
			wicketsLostSelect = 4;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
				
		if(matchCount == 2){
			oppositionIDSelect = 1; 
			currentScoreSelect = 120;
			targetSelect = 145;
			countOversSelect = 16;
			wicketsLostSelect = 6;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		
		if(matchCount == 3){
			oppositionIDSelect = 4; 
			currentScoreSelect = 115;
			targetSelect = 145;
			countOversSelect = 16;
			wicketsLostSelect = 8;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		
		if(matchCount == 4){
			oppositionIDSelect = 4; 
			currentScoreSelect = 251;
			targetSelect = 310;
			countOversSelect = 44;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		
		if(matchCount == 5){
			oppositionIDSelect = 4; 
			currentScoreSelect = 300;
			targetSelect = 315;
			countOversSelect = 49;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		
		if(matchCount == 6){
			oppositionIDSelect = 4; 
			currentScoreSelect = 280;
			targetSelect = 312;
			countOversSelect = 48;
			wicketsLostSelect = 8;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		
		if(matchCount == 7){
			oppositionIDSelect = 2; 
			currentScoreSelect = 170;
			targetSelect = 200;
			countOversSelect = 16;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		
		if(matchCount == 8){
			oppositionIDSelect = 2; 
			currentScoreSelect = 50;
			targetSelect = 160;
			countOversSelect = 10;
			wicketsLostSelect = 7;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		
		if(matchCount == 9){
			oppositionIDSelect = 2; 
			currentScoreSelect = 163;
			targetSelect = 180;
			countOversSelect = 19;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		
		
		if(matchCount == 10){
			oppositionIDSelect = 2; 
			currentScoreSelect = 100;
			targetSelect = 143;
			countOversSelect = 17;
			wicketsLostSelect = 7;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		
		if(matchCount == 11){
			oppositionIDSelect = 8; 
			currentScoreSelect = 155;
			targetSelect = 167;
			countOversSelect = 19;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}

		if(matchCount == 12){
			oppositionIDSelect = 8; 
			currentScoreSelect = 80;
			targetSelect = 162;
			countOversSelect = 13;
			wicketsLostSelect = 7;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		
		if(matchCount == 13){
			oppositionIDSelect = 8; 
			currentScoreSelect = 200;
			targetSelect = 253;
			countOversSelect = 15;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		
		// Zero score, overs and wickets mean the chase starts from the first ball: 222 required
		// from 50 overs with 10 wickets in hand.
		if(matchCount == 14){
			oppositionIDSelect = 0; 
			currentScoreSelect = 0;
			targetSelect = 222;
			countOversSelect = 0;
			wicketsLostSelect = 0;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 15){
			oppositionIDSelect = 0; 
			currentScoreSelect = 97;
			targetSelect = 201;
			countOversSelect = 42;
			wicketsLostSelect = 7;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 16){
			oppositionIDSelect = 0; 
			currentScoreSelect = 157;
			targetSelect = 177;
			countOversSelect = 19;
			wicketsLostSelect = 8;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		if(matchCount == 17){
			oppositionIDSelect = 0; 
			currentScoreSelect = 112;
			targetSelect = 149;
			countOversSelect = 18;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		if(matchCount == 18){
			oppositionIDSelect = 5; 
			currentScoreSelect = 130;
			targetSelect = 260;
			countOversSelect = 40;
			wicketsLostSelect = 8;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		
		if(matchCount == 19){
			oppositionIDSelect = 5; 
			currentScoreSelect = 300;
			targetSelect = 315;
			countOversSelect = 49;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 20){
			oppositionIDSelect = 5; 
			currentScoreSelect = 100;
			targetSelect = 60;
			countOversSelect = 16;
			wicketsLostSelect = 8;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		if(matchCount == 20){
			oppositionIDSelect = 5; 
			currentScoreSelect = 151;
			targetSelect = 172;
			countOversSelect = 19;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		if(matchCount == 21){
			oppositionIDSelect = 6; 
			currentScoreSelect = 0;
			targetSelect = 251;
			countOversSelect = 0;
			wicketsLostSelect = 0;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		if(matchCount == 22){
			oppositionIDSelect = 6; 
			currentScoreSelect = 150;
			targetSelect = 290;
			countOversSelect = 30;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 23){
			oppositionIDSelect = 6; 
			currentScoreSelect = 260;
			targetSelect = 294;
			countOversSelect = 48;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 24){
			oppositionIDSelect = 6; 
			currentScoreSelect = 221;
			targetSelect = 300;
			countOversSelect = 45;
			wicketsLostSelect = 6;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 25){
			oppositionIDSelect = 3; 
			currentScoreSelect = 0;
			targetSelect = 301;
			countOversSelect = 0;
			wicketsLostSelect = 0;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		if(matchCount == 26){
			oppositionIDSelect = 3; 
			currentScoreSelect = 200;
			targetSelect = 220;
			countOversSelect = 19;
			wicketsLostSelect = 6;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		if(matchCount == 27){
			oppositionIDSelect = 3; 
			currentScoreSelect = 56;
			targetSelect = 220;
			countOversSelect = 8;
			wicketsLostSelect = 4;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 28){
			oppositionIDSelect = 3; 
			currentScoreSelect = 99;
			targetSelect = 119;
			countOversSelect = 47;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 29){
			oppositionIDSelect = 7; 
			currentScoreSelect = 194;
			targetSelect = 235;
			countOversSelect = 16;
			wicketsLostSelect = 6;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		if(matchCount == 30){
			oppositionIDSelect = 7; 
			currentScoreSelect = 190;
			targetSelect = 230;
			countOversSelect = 17;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		if(matchCount == 31){
			oppositionIDSelect = 7; 
			currentScoreSelect = 200;
			targetSelect = 232;
			countOversSelect = 18;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		if(matchCount == 32){
			oppositionIDSelect = 7; 
			currentScoreSelect = 26;
			targetSelect = 296;
			countOversSelect = 16;
			wicketsLostSelect = 8;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 33){
			oppositionIDSelect = 4; 
			currentScoreSelect = 125;
			targetSelect = 145;
			countOversSelect = 19;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		if(matchCount == 34){
			oppositionIDSelect = 4; 
			currentScoreSelect = 231;
			targetSelect = 400;
			countOversSelect = 40;
			wicketsLostSelect = 5;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 35){
			oppositionIDSelect = 5; 
			currentScoreSelect = 240;
			targetSelect = 260;
			countOversSelect = 49;
			wicketsLostSelect = 8;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 36){
			oppositionIDSelect = 5; 
			currentScoreSelect = 250;
			targetSelect = 261;
			countOversSelect = 49;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 37){
			oppositionIDSelect = 6; 
			currentScoreSelect = 0;
			targetSelect = 450;
			countOversSelect = 0;
			wicketsLostSelect = 0;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 38){
			oppositionIDSelect = 6; 
			currentScoreSelect = 220;
			targetSelect = 241;
			countOversSelect = 49;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 39){
			oppositionIDSelect = 6; 
			currentScoreSelect = 130;
			targetSelect = 191;
			countOversSelect = 45;
			wicketsLostSelect = 6;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 40){
			oppositionIDSelect = 2; 
			currentScoreSelect = 93;
			targetSelect = 200;
			countOversSelect = 9;
			wicketsLostSelect = 6;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		if(matchCount == 41){
			oppositionIDSelect = 2; 
			currentScoreSelect = 0;
			targetSelect = 453;
			countOversSelect = 0;
			wicketsLostSelect = 0;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 42){
			oppositionIDSelect = 2; 
			currentScoreSelect = 131;
			targetSelect = 151;
			countOversSelect = 19;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		if(matchCount == 43){
			oppositionIDSelect = 3; 
			currentScoreSelect = 100;
			targetSelect = 150;
			countOversSelect = 16;
			wicketsLostSelect = 8;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		if(matchCount == 44){
			oppositionIDSelect = 3; 
			currentScoreSelect = 5;
			targetSelect = 399;
			countOversSelect = 6;
			wicketsLostSelect = 4;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 45){
			oppositionIDSelect = 3; 
			currentScoreSelect = 99;
			targetSelect = 180;
			countOversSelect = 44;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 46){
			oppositionIDSelect = 7; 
			currentScoreSelect = 76;
			targetSelect = 150;
			countOversSelect = 13;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		if(matchCount == 47){
			oppositionIDSelect = 7; 
			currentScoreSelect = 87;
			targetSelect = 300;
			countOversSelect = 30;
			wicketsLostSelect = 6;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 48){
			oppositionIDSelect = 0; 
			currentScoreSelect = 56;
			targetSelect = 300;
			countOversSelect = 30;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 49){
			oppositionIDSelect = 0; 
			currentScoreSelect = 20;
			targetSelect = 400;
			countOversSelect = 10;
			wicketsLostSelect = 7;
			
			PlayerPrefs.SetInt("isODI", 1); 
		}
		if(matchCount == 50){
			oppositionIDSelect = 0; 
			currentScoreSelect = 84;
			targetSelect = 210;
			countOversSelect = 15;
			wicketsLostSelect = 9;
			
			PlayerPrefs.SetInt("isODI", 0); 
		}
		
		
		
		
		// These keys are what Update reads every frame to build the situation, runs and
		// wickets texts, so they must be written before the next Update.
		PlayerPrefs.SetInt("OppositionID", oppositionIDSelect);
		
		PlayerPrefs.SetInt("TargetInit", targetSelect);
		PlayerPrefs.SetInt("countOversInit", countOversSelect);
		PlayerPrefs.SetInt("currentScoreInit", currentScoreSelect);
		PlayerPrefs.SetInt("wicketsLostInit", wicketsLostSelect);
	}
	
}
