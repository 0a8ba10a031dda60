using UnityEngine;
using System.Collections;

[RequireComponent(typeof(GUITexture))]

public class TPGameControl : MonoBehaviour {
	
	public GUITexture fullScreenTap;
	
	private string countryBattingText;
	
	public static int missionSixes;
	public static int overScore;
	public static int batterHit;
	public static int required;
	
	public Animation batter; 
	public GameObject ball;// PREFAB  
	public static Animation bowler;
	public static Animation marker;
	public Animation bowlerContainer;
	public static float releaseTime; // time at release of ball, make static as needed in Bowler.cs script
	public static bool buttonFlag;
	public static float gameTime;
	public static float resetTime;
	
	public GUIText guiScore;
	public GUIText guiSpeed;
	
	public Animation cameraRst;
	
	public string bowlerNameText;

	// keeping record of progress of game
	public static int countBalls;
	public static int countTotal;
	
	
	
	public static int individualScore;
	public static int individualScoreReset;

	public Animation readyGameObject;
	public GUIText readyScreenOver;
	public GUITexture readyScreen;
	public static bool ready;
	public static bool readyFlag;

	public bool camFlag;
	
	public static bool bowlerActiveA;
	public static bool bowlerActiveB;
	public static bool bowlerActiveC;
	public static bool bowlerActiveD;
	
	public GUIText tapToCont;

	public static string bowlerType;
	
	public static float strikeRateValue;
	public static float mistakesValue;
	
	public static int holdTime;
	public float tempTimeReset;

		
	public Camera cameraA;
	
	private int BowledFlag;
	private int BowledFlag2;
	
	public static int countTotalMatch;
	public int remaining;
	
	public bool wonFlag;
	public bool overShow;

	
	void Start ()
	{
		
		fullScreenTap.active = false;
		countryBattingText = CountryIDToString.GetBattingTeam();
		
		wonFlag = false;
		
		missionSixes = 0;
		
		overScore = 0;
		batterHit = 0;
		
		
		bowler = GameObject.FindGameObjectWithTag("Bowler").animation;
		bowlerContainer = GameObject.FindWithTag("BowlerContainer").animation;
		cameraRst = GameObject.FindGameObjectWithTag("Camera").animation;	
		cameraA = GameObject.FindGameObjectWithTag("Camera").camera;
		marker = GameObject.FindGameObjectWithTag("Marker").animation;
	
		readyScreen = GameObject.FindGameObjectWithTag("GUIReadyScreen").GetComponent<GUITexture>();
		readyGameObject = GameObject.FindGameObjectWithTag("ReadyGameObject").animation;
		ready = false;
		readyFlag = true;
		BowledFlag = 0;
		BowledFlag2 = 0;

		buttonFlag = false;
		gameTime = 0;
		resetTime = 0;
		Timing.scoreCurrent = 0;
		
		guiScore = GameObject.FindWithTag("GUIScore").guiText;
		overShow = true;
		guiSpeed = GameObject.FindWithTag("GUISpeed").guiText;
		guiSpeed.enabled = false;
		
		countTotal = 1;

		tapToCont.active = false;
		
		required = 0;	
		cameraRst.Play("camera_start");
		batter.Play("IdleFirst"); // was still after bowler bowled, but this was a bit late! so need to make sure they don't play at the same time
		bowler.Play("Idle"); // was still after bowler bowled, but this was a bit late! so need to make sure they don't play at the same time		
		
		camFlag = false;
		
		strikeRateValue = 0;
		mistakesValue = 0;
		
		// check to see if PlayerPrefs exist for calculating countBalls and countOvers
		tempTimeReset = Time.time;
		
		// On a later wicket the innings counters come back from PlayerPrefs; unless the over had
		// just ended (countBalls 6), play goes straight on to the next delivery without the Ready
		// screen.
		if(PlayerPrefs.GetInt("NotFirstWicket") == 1)
		{
			
				ready = true;
			// need to set this here for the out to work properly i.e. when PlayerPrefs exist (_this isn't the first wicket of the innings_)
			countBalls = PlayerPrefs.GetInt("countBalls");
			TPInitialise.countOvers = PlayerPrefs.GetInt("countOvers");
			countTotal = PlayerPrefs.GetInt("countTotal");
			TPInitialise.countTotalMatchInit =  PlayerPrefs.GetInt("countTotalMatchInit");
			countTotalMatch = PlayerPrefs.GetInt("countTotalMatch");
			TPInitialise.wicketsLost = PlayerPrefs.GetInt("wicketsLost");
			Timing.scoreCurrent = PlayerPrefs.GetInt("scoreCurrent");
			
			readyGameObject.Play("ready_gone");
			cameraRst.Play("camera_reset");
			individualScoreReset = Timing.scoreCurrent;
		 // since we are not going to get to happen in update, need to do this here
			if(countBalls != 6)
			{
				ready = true;
				readyFlag = true; // we can now return to where we left off
				NextDelivery();
			}

		}
			
		// The bowler is found once the counters are back, so a resumed innings keeps its bowler.
		FindNewBowler();
		individualScore = 0;


			
		
	}
	
	void FixedUpdate ()  
	{
		// individualScore counts runs since the last reset, because scoreCurrent carries over from
		// before, e.g. score 57 with reset 40 gives 17.
		individualScore = Timing.scoreCurrent - individualScoreReset; // need to use individualScoreReset as on resetting 6 balls the score is also reset so the reset score needs to be saved
		
		// countTotal starts at 1, so the number of balls bowled is countTotal-1 added to the saved
		// total from earlier innings parts.
		countTotalMatch = TPInitialise.countTotalMatchInit + (countTotal-1);
		required = TPInitialise.target - Timing.scoreCurrent;
						
		if(PlayerPrefs.GetInt("isODI") == 0) //T20
		{
			// T20 has 120 balls (20 overs of 6) and ODI has 300 (50 of 6); remaining is the number
			// of balls left.
			remaining = (120 - countTotalMatch);
		}
		
		else if(PlayerPrefs.GetInt("isODI") == 1) // ODI
		{
			remaining = (300 - countTotalMatch);
		}
		
		strikeRateValue = (Timing.scoreCurrent / (float)countTotal ) * 100;
		mistakesValue =  (Mistakes.mistakes / (float)countTotal ) * 100;
		if(overShow && countBalls != 0)
		{			
			// countBalls runs from 1 to 7 within an over, so 1 is shown as ".0"; subtracting 1
			// keeps a 7 from ever showing as ".7".
			guiSpeed.text = "Over " + TPInitialise.countOvers + "." + (countBalls-1); // countBalls -1 because could be at 7 at end giving a counter showing over.7
		}
		
		else if(countBalls == 0)
			guiSpeed.text = "Over " + TPInitialise.countOvers;
		
		
		if(required > 0)
		{
			guiScore.text = TPInitialise.wicketsLost + " / " + Timing.scoreCurrent + "    Need " + required.ToString() + " from " + remaining.ToString();
		}
		else if(required <= 0)
		{			
			guiScore.text = "  " + countryBattingText + " win!";
			guiSpeed.text = " ";
		}

		
	
		
		gameTime = Time.time - resetTime;

		// 6 balls + 1 'ready' (which keeps going on this count) so if 7 then restart over
		if(countBalls==7)
		{
			TPInitialise.countOvers += 1;
			if(TPInitialise.countOvers == 20 && PlayerPrefs.GetInt("isODI") == 0)
				Application.LoadLevel("Out");
			
			if(TPInitialise.countOvers == 50 && PlayerPrefs.GetInt("isODI") == 1)
				Application.LoadLevel("Out");
			
			guiSpeed.text = "Over " + TPInitialise.countOvers + ".";
			ready = false; // for the "Ready..." PopIn
			readyFlag = false;
			FindNewBowler();
			countBalls = 0;		
			readyGameObject.Play("ready_in");
			camFlag = true;
	
		}
			
		
		// restarting after enough time has elapsed
		if(gameTime >= holdTime && ready)
		{
			// reset timer for each delivery to establish gameTime
			resetTime = Time.time;
			// next delivery if required is greater then 0
			if(required > 0 && OutChangeOver.outState == 0)
			{				
				countTotal++;
				countBalls++;
				NextDelivery();
			}
			else if(wonFlag == false && OutChangeOver.outState == 0)
			{
				// Move on to the next match
			WorldTour.matchCount++;
			MatchComplete.writeComplete();
			
				Fireworks.fireworksOn = true;
				batter.wrapMode = WrapMode.Loop;	
								
				batter.Play("Celebrate");
				cameraRst.Play("camera_celebrate");
				TPShotResult.guiOne.enabled = false;
				TPShotResult.guiTwo.enabled = false;
				TPShotResult.guiThree.enabled = false;
				TPShotResult.guiFour.enabled = false;
				TPShotResult.guiFour.enabled = false;
				TPShotResult.guiSix.enabled = false;
				TPShotResult.guiOut.enabled = false;
				// we need to inform the player...
				fullScreenTap.active = true;
				wonFlag = true;
				TPBasicTap.GUIPause.active = false; // so they can't pause anymore
				TPBasicTap.GUIPauseA.active = false;
				tapToCont.active = true;
			
			}
		}
		
		if(ready && readyFlag)
		{
			readyFlag = false;
			if(countTotal == 1) // first bowl
			{
				bowlerContainer.Play("bowler_runup");
				bowler.Play("Bowl");
			}
			
			
			if(PlayerPrefs.GetInt("NotFirstWicket") == 0)
			{
				countBalls = 1; 	
			}
		}		
		
		
		// added for out reset
		if(!ready)
		{
			// While the Ready screen is up the timer keeps resetting, so holdTime is counted from
			// when play resumes and not from when the screen appeared.
			resetTime = Time.time; // added to fix the first Ready screen problem
		}
			
		if(ready == false && camFlag == true)
		{
			camFlag = false;
			cameraRst.Play("camera_between");
		}
		// bowling ball when released
		if(bowler["Bowl"].time >= 2.6 && BowledFlag2 == 0) {
				Sounds.BowlSound();
				BowledFlag2 = 1;
			}
		
		if(bowler["Bowl"].time >= 3 && BowledFlag == 0)
		{						
			Instantiate(ball, GameObject.Find("BallSpawn").transform.position, Quaternion.identity);

			releaseTime = Time.time;				
			// resultFlag is set at release so a shot made before the ball exists does not count
			// toward a result.
			TPShotResult.resultFlag = true; // need this to be checked BEFORE the check for tap/swipe is done (so a tap/swipe before time doesn't count)
					
			StartCoroutine(ShowSpeed());
			BowledFlag = 1;
		}
		
	

		// The Ready screen ignores touches for the first second after Start, so a touch left over
		// from the menu does not dismiss it straight away.
		if((Time.time - tempTimeReset) >= 1)
		{
			if(Input.touchCount > 0)
			{
				Touch touchInput = Input.touches[0];
				
				if((readyScreen.HitTest(touchInput.position)) && (touchInput.phase == TouchPhase.Ended))
				{
					readyGameObject.Play("ready_out");
					cameraRst.Play("camera_reset");
					ready = true;
					readyFlag = true;
					countBalls = 1;
					NextDelivery();
				}
				
				
			}
		}
		
		// After the win, a tap on the full screen tap continues to the result screen
		if(wonFlag && Input.touchCount > 0)
		{
			Touch touchWon = Input.touches[0];
			if((fullScreenTap.HitTest(touchWon.position)) && (touchWon.phase == TouchPhase.Ended))
			{
				Application.LoadLevel("Out");
			}
		}
		

		
	}
	
	
	void NextDelivery()
	{
		// Begin  ** Mistakes **
		PlayerPrefs.SetInt("OutState", 0);
		//End ** Mistakes **
		Missions.missionPassed = false;
		
		overShow = true;
			
		// Nothing is reset on count 7; the over-change code in FixedUpdate handles that case.
		if(countBalls != 7)
		{
		// added the if next to avoid animation clash problems i.e. can clash with zoomToBall
		if(cameraRst.isPlaying == false)
			cameraRst.Play("camera_reset");
		TPShotResult.guiOne.enabled = false;
		TPShotResult.guiTwo.enabled = false;
		TPShotResult.guiThree.enabled = false;
		TPShotResult.guiFour.enabled = false;
		TPShotResult.guiFour.enabled = false;
		TPShotResult.guiSix.enabled = false;
		TPShotResult.guiOut.enabled = false;
		
		// can tap/swipe now because we are ready for the new delivery
		TPBasicTap.Touchable = 1;
		
		
		
		
		// idle after bowling
		batter.Play("Idle");	
		Timing.speedMultiplier = 1.0f; // speed back to normal
		Bowler.straightDriveOn = false;
		Bowler.coverDriveOn = false;
		Bowler.pullOn = false;
		Bowler.defendOnStraight = false;
		Bowler.defendOnCover = false;
		Bowler.evadeOn = false;
		Bowler.cutOn = false;
		
		TPBasicTap.hitFlag = false;
		
		TPBasicTap.pullPlayed = false;
		TPBasicTap.straightDrivePlayed = false;
		TPBasicTap.slogPlayed = false;
		TPBasicTap.sweepPlayed = false;
		TPBasicTap.coverDrivePlayed = false;			
		TPBasicTap.defendPlayed = false;
		TPBasicTap.defendPlayedCover = false;
		TPBasicTap.evadePlayed = false;
		TPBasicTap.cutPlayed = false;
		
		BowledFlag = 0;
		BowledFlag2 = 0;
		
		// bowling preparation
		bowlerContainer.Play("bowler_runup");
		// chose length here so the mistakes work with eg for CheckMistakes() in Bowler script
		Bowler.chooseLength();
		bowler.Play("Bowl");
			
		// The pitch marker showing the ball's length is only shown on difficulty 1.
		if(PlayerPrefs.GetInt("Difficulty") == 1)
		{
			if(Bowler.lengthIndex == 0) // full
			{
				marker.Play("marker_full");					
			}
			
			else if(Bowler.lengthIndex == 1) // good
			{
				marker.Play("marker_good");
			}
			
			else if(Bowler.lengthIndex == 2) // short
			{
				marker.Play("marker_short");
			}
		
		}
		
		
		
		}

	
	}
	
	// display speed a bit later so it doesn't appear at the same time as nextDelivery
	IEnumerator ShowSpeed()
	{
		yield return new WaitForSeconds(1);
		guiSpeed.enabled = true;			
		// Random.Range with ints leaves out the upper bound, so the offset is -5 to 4; for example
		// a ballSpeed of 30 gives 146 to 155 kph.
		int randSpeedOffset = Random.Range(-5, 5);
		// to delete the "Over 0.7, 0.8 etc, (over 1.7, 1.8 etc for O+)
		overShow = false;
		guiSpeed.text = ((Bowler.ballSpeed * 3) + 56 + randSpeedOffset).ToString() + "kph";
	}
	
	public void FindNewBowler ()
	{
			// medium pace
		if(countTotal==1)
		{
			bowlerActiveA = true;
			bowlerActiveB = false;
			bowlerActiveC = false;
			bowlerActiveD = false;
			
			bowlerType = "Medium Pace";

		}
		
		// Bowlers change only at an over break, because this runs with countBalls still 7.
		if(countBalls==7)
		{
			overScore = 0;
			
			
		// Each group steps by 18 balls, three overs, so the types take turns by over: balls 7, 25
		// and so on bring Medium-Fast, 13, 31 and so on bring Fast-Medium, and 19, 37 and so on
		// bring back Medium Pace.
		if(countTotal % 18 == 7) 
		{
			// medium fast
			bowlerActiveA = false;
			bowlerActiveB = true;
			bowlerActiveC = false;
			bowlerActiveD = false;
			
			bowlerType = "Medium-Fast";
		}
		
		if(countTotal % 18 == 13) 
		{
			// fast medium
			bowlerActiveA = false;
			bowlerActiveB = false;
			bowlerActiveC = true;
			bowlerActiveD = false;
			
			bowlerType = "Fast-Medium";
		}
		
		if(countTotal % 18 == 1) 
		{
			// medium pace
			bowlerActiveA = true;
			bowlerActiveB = false;
			bowlerActiveC = false;
			bowlerActiveD = false;
			
			bowlerType = "Medium Pace";
		}
			
		// assign a name here
		ReadyScreen.bowlerName = BowlerNames.GetBowlerName();
		
		
		}
		
		
		// The shared bowler scripts (BowlerSpeeds, BowlerLength, BowlerNames, Bowler) read the
		// active bowler from GameControl
		GameControl.bowlerActiveA = bowlerActiveA;
		GameControl.bowlerActiveB = bowlerActiveB;
		GameControl.bowlerActiveC = bowlerActiveC;
		GameControl.bowlerActiveD = bowlerActiveD;
				
	}
}
