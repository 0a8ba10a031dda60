using UnityEngine;
using System.Collections;

/// <summary>
/// Runs a single batting innings: counts balls and overs, updates score and over text, changes
/// bowlers each over, triggers each delivery and handles the win.
/// </summary>
[RequireComponent(typeof(GUITexture))]

public class GameControl : MonoBehaviour
{
    public GUITexture fullScreenTap;

    //Create a string to hold the flag of the toss winner in word form
    string countryBattingText;

    //Value for total number of sixes for a given mission
    public static int missionSixes;

    //Value for total number of runs in a given over
    public static int overScore;

    //Value for the number of successfull hits in an over
    public static int batterHit;

    //Value to hold the number of runs required to win the match
    public static int required;

    //Animation variables
    public Animation batter;            //Batter animation

    //Game objects
    public GameObject ball;

    //Create animation variables for various game objects
    public static Animation bowler;
    public static Animation marker;
    public Animation bowlerContainer;

    //Create variable to hold the time when delivery is released
    public static float releaseTime;

    //Flag for button tap to start delivery
    public static bool buttonFlag;

    //Variable to hold current time passed since game began
    public static float gameTime;

    //Variable to hold time of last reset of game conditions
    public static float resetTime;

    //Declare variables for score text
    public GUIText guiScore;
    public GUIText guiSpeed;

    //Declare animation variable for camera
    public Animation cameraRst;

    //Temp string for bowler name
    public string bowlerNameText;

    //Create variable to hold the number of balls and total deliveries since a wicket has been taken
    public static int countBalls;
    public static int countTotal;

    //Create variable to hold the individual score at any given time
    public static int individualScore;

    //Create variable to hold the individual score at the time of the last wicket
    public static int individualScoreReset;

    //Declare animation variables for ready screen text
    public Animation readyGameObject;

    //Declare variables for ready screen
    public GUIText readyScreenOver;
    public GUITexture readyScreen;

    //Create boolean to hold if the game is ready to start (or restart) or not, and create Flag which is true when switching between bowlers
    public static bool ready;
    public static bool readyFlag;

    //Camera flag to let GameControl know whether camera should sit at end, or move back to beginning
    public bool camFlag;

    //Bowler flags to let Bowler know of bowler change
    public static bool bowlerActiveA;
    public static bool bowlerActiveB;
    public static bool bowlerActiveC;
    public static bool bowlerActiveD;

    //Temporary Game Progress Variables
    public GUIText tapToCont;

    //Temporary Realtime Tracking Variables
    public static string bowlerType;
    public static float strikeRateValue;
    public static float mistakesValue;

    //Variable to hold number of seconds required to start between deliveries
    public static int holdTime;

    //Variable to hold temporary time reset
    public float tempTimeReset;

    //Camera Variable
    public Camera cameraA;

    //Variables to calc when bowled played
    private int BowledFlag;
    private int BowledFlag2;

    //Variable to hold the total number of deliveries met by all matches in world tour
    public static int countTotalMatch;

    //Variable for remaining deliveries
    public int remaining;

    //Flag for if game is won
    public bool wonFlag;

    //Flag for whether overs should be shown
    public bool overShow;

    // Use this for initialization
    void Start ()
    {
        //Temporary, make invisible the full screen tap at start.
        fullScreenTap.active = false;

        //Initially, set bool wonFlag to false
        wonFlag = false;

        //Read batting team and display as a string
        countryBattingText = CountryIDToString.GetBattingTeam();

        //Initially, set missionSixes to 0
        missionSixes = 0;

        //Initially, set overScore to 0
        overScore = 0;

        //Initially, set batterHit to 0
        batterHit = 0;

        //Set animations

        //Set bowler animation
        bowler = GameObject.FindGameObjectWithTag("Bowler").animation;

        //Set bowlerContainer animation
        bowlerContainer = GameObject.FindWithTag("BowlerContainer").animation;

        //Set camera animation
        cameraRst = GameObject.FindGameObjectWithTag("Camera").animation;

        //Set camera variable
        cameraA = GameObject.FindGameObjectWithTag("Camera").GetComponent<Camera>();

        //Set marker animation
        marker = GameObject.FindGameObjectWithTag("Marker").animation;

        //Set ready screen texture
        readyScreen = GameObject.FindGameObjectWithTag("GUIReadyScreen").GetComponent<GUITexture>();

        //Set ready screen animation
        readyGameObject = GameObject.FindGameObjectWithTag("ReadyGameObject").animation; 

        //Make readyFlag initially true
        ready = false;
        readyFlag = true;

        //Initially set BowledFlag to 0 lets animation lets Bowl be script to know when ball should be instantiated
        BowledFlag = 0;
        BowledFlag2 = 0;

        //Initially set buttonFlag to false
        buttonFlag = false;

        //Initially set gameTime and resetTime to 0
        gameTime = 0.0f;
        resetTime = 0.0f;

        //Initially set scoreCurrent to 0
        Timing.scoreCurrent = 0;

        //Assign GUItext for score dispaly
        guiScore = GameObject.FindWithTag("GUIScore").guiText;

        overShow = true;

        //Assign GUItext for over and speed display, initially hidden
        guiSpeed = GameObject.FindWithTag("GUISpeed").guiText;
        guiSpeed.enabled = false;

        //Initially set countTotal to 1 - set up so bowler has time to reset before game begins and no early button taps.
        countTotal = 1;

        //Initially make tapToCont disabled
        tapToCont.active = false;

        //Initially set required to 0
        required = 0;

        //Play camera start animation
        cameraRst.animation.Play("camera_start");

        //Play batter animations
        batter.animation.Play("IdleFirst");

        //Play bowler idle animation
        bowler.animation.Play("Idle");

        //Initially set camFlag to false, because when the game begins the camera should go to ready position - See Bowler.cs for for more information on why a camera flag is needed
        camFlag = false;

        //Initially set realtime tracker variables to 0
        strikeRateValue = 0.0f;
        mistakesValue = 0.0f;

        //Initially set tempTimeReset to the current Time to stop early taps being counted.
        tempTimeReset = Time.time;

        //If restarting after a wicket, set the values of the following variables to the playerprefs saved by OutChangeOver Script
        if (PlayerPrefs.GetInt("NotFirstWicket") == 1)
        { 
            //Set boolean ready - see FixedUpdate for more info
            ready = true;


            //See OutChangeOver script for explanation of all the following playerprefs
            countBalls = PlayerPrefs.GetInt("countBalls");
            Initialise.countOvers = PlayerPrefs.GetInt("countOvers");
            countTotal = PlayerPrefs.GetInt("countTotal");
            Initialise.countTotalMatchInit = PlayerPrefs.GetInt("countTotalMatchInit");
            countTotalMatch = PlayerPrefs.GetInt("countTotalMatch");
            Initialise.wicketsLost = PlayerPrefs.GetInt("wicketsLost");
            Timing.scoreCurrent = PlayerPrefs.GetInt("scoreCurrent");

            //Set animations
            readyGameObject.animation.Play("ready_gone");
            cameraRst.animation.Play("camera_reset");

            //Set the individual score reset to the setScore current prior to the wicket - this is needed for the threshold display after the wicket has gone.
            individualScoreReset = Timing.scoreCurrent;

            //If in the middle of an over, auto-start the next delivery after a wicket is taken
            if (countBalls != 6)
            {
                ready = true;
                readyFlag = true;
                NextDelivery();
            }
        }

        //Find the bowler once the counters are back, so a resumed innings keeps its bowler
        FindNewBowler();

        //Set initial individual score to 0
        individualScore = 0;

    }

    void FixedUpdate()
    {
        individualScore = Timing.scoreCurrent - individualScoreReset;
        // countTotal starts at 1, so 1 is taken off; e.g. 40 earlier balls and countTotal 13 give
        // 52 balls in the match.
        countTotalMatch = Initialise.countTotalMatchInit + (countTotal - 1);

        required = Initialise.target - Timing.scoreCurrent;

        //Set the remaining count-down
        if (PlayerPrefs.GetInt("isODI") == 0) //t20
        {
            // 120 balls in twenty overs, 300 in fifty; e.g. 52 balls faced in a T20 leaves 68.
            remaining = 120 - countTotalMatch;
        }
        else if (PlayerPrefs.GetInt("isODI") == 1) //odi
        {
            remaining = 300 - countTotalMatch;
        }

        //Set the temporary realtime tracking variables
        strikeRateValue = ((Timing.scoreCurrent / (float)countTotal) * 100);
        mistakesValue = ((Mistakes.mistakes / (float)countTotal) * 100);

        //Set scores depending on current status - only shows runs if not yet out, etc.

        if (overShow == true && countBalls != 0)
        {
            // countBalls runs one ahead of balls bowled, so 1 is subtracted; e.g. over 3 with
            // countBalls 4 shows "Over 3.3".
            guiSpeed.text = "Over " + Initialise.countOvers + "." + (countBalls - 1);

        }
        else if (countBalls == 0)
        {
            guiSpeed.text = "Over " + Initialise.countOvers;
        }

        //Set the score text
        if (required > 0)
        {
            // Shows wickets, runs and the chase, e.g. "2 / 87    Need 34 from 41".
            guiScore.text = Initialise.wicketsLost + " / " + Timing.scoreCurrent + "    Need " + required + " from " + remaining;
        }
        else if (required <= 0)
        {
            guiScore.text = "  "+ countryBattingText + " win!";
            guiSpeed.text = " ";
        }

        //Set gameTime (tempTime in seconds) to the current time since application startup (Time.time) - the time since the Reset function was last called.
        gameTime = Time.time - resetTime;

        //Change to next over after 6 deliveries, runs game end animation
        if (countBalls == 7)
        {
            //Up the Over count
            Initialise.countOvers = Initialise.countOvers + 1;

            //Temporary over limit
            if (Initialise.countOvers == 20 && PlayerPrefs.GetInt("isODI") == 0) //t20
            {
                Application.LoadLevel("Out");
            }

            if (Initialise.countOvers == 50 && PlayerPrefs.GetInt("isODI") == 1) //odi
            {
                Application.LoadLevel("Out");
            }

            guiSpeed.text = "Over " + Initialise.countOvers + ".";

            //Reset ready to false, go to READY screen switch bowlers
            ready = false;
            readyFlag = false;
            FindNewBowler();

            //Reset countBalls to 0
            countBalls = 0;

            //Show the ready screen
            readyGameObject.animation.Play("ready_in");

            // Tells the block below to play the between-overs camera once.
            camFlag = true;
        }

        //Master if statement - will only go past here if the button has been tapped, and tapped after a gap of 'holdTime'. This variable is set by the Missions Script.
        //Also only allows for next delivery if ready is true - needed because sometimes missions don't set ready equal to true.
        if (gameTime >= holdTime && ready == true)
        {
            //Reset the hold timer
            resetTime = Time.time;

            //If the game is not over, continue onto the next delivery
            if (required > 0 && OutChangeOver.outState == 0)
            {
                //Increment: (1) The number of deliveries since a wicket has been taken, and (2) The total number of deliveries completed
                countTotal++;
                countBalls++;

                NextDelivery();
            }

            //Game over
            else if (wonFlag == false && OutChangeOver.outState == 0)
            {

                //Up the match count
                WorldTour.matchCount = WorldTour.matchCount + 1;

                //Write the playerprefs saying this mission is complete
                MatchComplete.writeComplete();

                //Launch fireworks to show celebration
                Fireworks.fireworksOn = true;

                //Play batter celebration animation (unless the batter has been got!)
                batter.animation.wrapMode = WrapMode.Loop;
                batter.animation.Play("Celebrate");

                //Reset the camera
                cameraRst.animation.Play("camera_celebrate");

                //Turn off all result texts
                ShotResult.guiOne.enabled = false;
                ShotResult.guiTwo.enabled = false;
                ShotResult.guiThree.enabled = false;
                ShotResult.guiFour.enabled = false;                
                // guiFour is set twice and guiFive is never touched.
                ShotResult.guiFour.enabled = false;
                ShotResult.guiSix.enabled = false;
                ShotResult.guiOut.enabled = false;

                //Turn on full screen tap to continue
                fullScreenTap.active = true;

                //Set wonFlag to true
                wonFlag = true;

                //Turn off pausegui
                BasicTap.GUIPause.active = false;
                BasicTap.GUIPauseA.active = false;

                //Show game progress
                tapToCont.active = true;
            }
        }

        //Reset - occurs before ball actually bowled, is gap at start of delivery
        if (ready == true && readyFlag == true)
        {
            readyFlag = false;

            //First delivery - dont need it because the ready gameobject is used at the start, here just for completeness
            if (countTotal == 1)
            {
                //Play Bowler animations
                bowlerContainer.animation.Play("bowler_runup");
                bowler.animation.Play("Bowl");
            }

            // On a fresh innings the ball count is forced to 1; after a wicket the restored count
            // is kept.
            if (PlayerPrefs.GetInt("NotFirstWicket") == 0)
            {
                countBalls = 1;
            }
        }

        //Keep resetting position until the game is completely ready i.e. after the readyscreen and the start animation has gone off.
        if (ready == false)
        {
            // Holding resetTime at now keeps gameTime near zero until play is ready, so the hold
            // gap starts from that moment.
            resetTime = Time.time;
        }

        //If we are in between game over and next delivery, this means readyscreen is still needed.
        if (ready == false && camFlag == true)
        {
            camFlag = false;

            //Play camera between animation
            cameraRst.animation.Play("camera_between");
        }

        //Play the bowl sound shortly before the release
        if (bowler["Bowl"].time >= 2.6 && BowledFlag2 == 0)
        {
            //Sound
            Sounds.BowlSound();

            BowledFlag2 = 1;
        }
        
        if (bowler["Bowl"].time >= 3 && BowledFlag == 0)
        {
            //At temporary time during the release the ball is instantiated
            Instantiate(ball, GameObject.Find("BallSpawn").transform.position, Quaternion.identity);

            //Set releaseTime to the time of release
            releaseTime = Time.time;

            //Set other script flags
            ShotResult.resultFlag = true;

            //Coroutine to show speed of ball
            StartCoroutine(ShowSpeed());

            //Set Bowled flag to 1 so it is not repeatedly instantiated
            BowledFlag = 1;
        }

        //If someone taps ready screen then start game - but check time is suffiently far away from last tap to stop multiple touches counting
        if ((Time.time - tempTimeReset) >= 1)
        {
            if (Input.touchCount > 0)
            {
                // Only Ended is acted on, so one tap starts play only when the finger lifts.
                Touch touchInput = Input.touches[0];
                if (readyScreen.HitTest(touchInput.position) == true)
                {
                    if (touchInput.phase == TouchPhase.Ended)
                    {

                        readyGameObject.animation.Play("ready_out");
                        cameraRst.animation.Play("camera_reset");
                        ready = true;
                        readyFlag = true;
                        countBalls = 1;
                        NextDelivery();
                    }
                }
            }
        }

        //After the win, a tap on the full screen tap continues to the result screen
        if (wonFlag == true && Input.touchCount > 0)
        {
            Touch touchWon = Input.touches[0];
            if (fullScreenTap.HitTest(touchWon.position) == true && touchWon.phase == TouchPhase.Ended)
            {
                Application.LoadLevel("Out");
            }
        }
    }

    /// <summary>
    /// Sets up one delivery: clears result texts, shot flags and bowl flags, then starts the bowler
    /// run-up with a new length.
    /// </summary>
    void NextDelivery()
    {
        //Reset Out state to 0
        PlayerPrefs.SetInt("OutState", 0);


        //Make missionPassed false
        Missions.missionPassed = false;

        //Set overShow user to show over info
        overShow = true;

        //Make sure it isnt the start or between the overs for any delivery.
        if (countBalls != 7)
            {    
            //Reset camera if it has ended - don't reset if game is in between overs (no deliveries) or after Out - this will take camera position in place
            if (cameraRst.animation.isPlaying == false)
            {
                cameraRst.animation.Play("camera_reset");
            }
            //Turn off all result texts
            ShotResult.guiOne.enabled = false;
            ShotResult.guiTwo.enabled = false;
            ShotResult.guiThree.enabled = false;
            ShotResult.guiFour.enabled = false;
            ShotResult.guiFour.enabled = false;
            ShotResult.guiSix.enabled = false;
            ShotResult.guiOut.enabled = false;

            //Make the game tappable
            BasicTap.Touchable = 1;

            //Resets batter position
            batter.animation.Play("Idle");

            //Resets the speed Multiplier
            Timing.speedMultiplier = 1.0f;

            //Turn off all bat swing animations
            Bowler.straightDriveOn = false;
            Bowler.coverDriveOn = false;
            Bowler.pullOn = false;
            Bowler.defendOnStraight = false;
            Bowler.defendOnCover = false;
            Bowler.evadeOn = false;
            Bowler.cutOn = false;

            //Set hit flag to false
            BasicTap.hitFlag = false;

            //Reset Bat Swing flags
            BasicTap.pullPlayed = false;
            BasicTap.straightDrivePlayed = false;
            BasicTap.slogPlayed = false;
            BasicTap.sweepPlayed = false;
            BasicTap.coverDrivePlayed = false;
            BasicTap.defendPlayed = false;
            BasicTap.defendPlayedCover = false;
            BasicTap.evadePlayed = false;
            BasicTap.cutPlayed = false;

            //Initially set BowledFlag to 0 lets animation lets Bowl be script to know when ball should be instantiated
            BowledFlag = 0;
            BowledFlag2 = 0;

            //Play Bowler animations
            bowlerContainer.animation.Play("bowler_runup");

            //Choose new bowl length
            Bowler.chooseLength();

            bowler.animation.Play("Bowl");

            //Display ball length on easy difficulty
            if (PlayerPrefs.GetInt("Difficulty") == 1)
            {
                if (Bowler.lengthIndex == 0)
                {
                    marker.animation.Play("marker_full");
                }
                else if (Bowler.lengthIndex == 1)
                {
                    marker.animation.Play("marker_good");
                }
                else if (Bowler.lengthIndex == 2)
                {
                    marker.animation.Play("marker_short");
                }
            }
        }
    }

    IEnumerator ShowSpeed()
    {
        yield return new WaitForSeconds(1.0f);
        guiSpeed.enabled = true;
        // The integer Range excludes 5, so the offset is -5 to 4.
        int randSpeedOffset = Random.Range(-5, 5);

        overShow = false;
	    // Speed in kph is 3 times ballSpeed plus 56, plus the offset; e.g. ballSpeed 25 with
	    // offset 2 gives 133kph.
	    guiSpeed.text = (3*Bowler.ballSpeed + 56 + randSpeedOffset).ToString() + "kph";
    }

    /// <summary>
    /// Picks the bowler for the next over from countTotal; only the first ball or an over end,
    /// countBalls 7, changes anything.
    /// </summary>
    public void FindNewBowler()
    {
        if (countTotal == 1)
        {
            bowlerActiveA = true;
            bowlerActiveB = false;
            bowlerActiveC = false;
            bowlerActiveD = false;
            bowlerType = "Medium Pace";
        }

        if (countBalls == 7)
        {
            overScore = 0;

            // Spells repeat every 18 balls, three overs: A, then B from 7, C from 13, A again from
            // 19, and so on for the whole innings.
            if (countTotal % 18 == 7)
            {
                bowlerActiveA = false;
                bowlerActiveB = true;
                bowlerActiveC = false;
                bowlerActiveD = false;
                bowlerType = "Medium-Fast";
            }

            if (countTotal % 18 == 13)
            {
                bowlerActiveA = false;
                bowlerActiveB = false;
                bowlerActiveC = true;
                bowlerActiveD = false;
                bowlerType = "Fast-Medium";
            }
            
            if (countTotal % 18 == 1)
            {
                bowlerActiveA = true;
                bowlerActiveB = false;
                bowlerActiveC = false;
                bowlerActiveD = false;
                bowlerType = "Medium Pace";
            }

            //Show the next bowler
            ReadyScreen.bowlerName = BowlerNames.GetBowlerName();
        }
    }
}
