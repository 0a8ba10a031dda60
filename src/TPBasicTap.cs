using UnityEngine;

public class TPBasicTap : MonoBehaviour {
	
	private bool sweepOn;
	public static GUIText norms; // used to visualise the touchpad position
	public Animation batter;//  USED FOR ATTACHING ANIMATION COMPONENT OF BATSMAN
	public static float tapTime;	
	public static bool hitFlag;
	public static GUITexture GUIPause;
	public GUITexture GUIQuit;
	public GUITexture GUIRepeat;
	
	public static GUITexture GUIPauseA;
	public GUITexture GUIQuitA;
	public GUITexture GUIRepeatA;
	// controllers

	public GUITexture controlUp;
	public GUITexture controlDown;
	public GUITexture controlLeft;
	public GUITexture controlRight;
	public GUITexture controlDefend;
	public static bool defendPlayed;
	public static bool defendPlayedCover;
	public static bool pullPlayed;
	public static bool sweepPlayed;
	public static bool slogPlayed;
	public static bool cutPlayed;
	public static bool straightDrivePlayed;
	public static bool coverDrivePlayed;
	public static bool evadePlayed;
	public static bool paused;


	public static int Touchable;
	public Vector2 touchDelta;
	public Vector2 normalisedPos;
	public AudioSource soundClick;
	
	void Start()
	{
		// get facebook swipe setting
		if(PlayerPrefs.GetInt("FacebookActiveA") == 1)
		{
			sweepOn = true;			
		}
		
		// finding controllers
		controlUp = GameObject.FindGameObjectWithTag("ControlUp").GetComponent<GUITexture>();	
		controlDown = GameObject.FindGameObjectWithTag("ControlDown").GetComponent<GUITexture>();	
		controlLeft = GameObject.FindGameObjectWithTag("ControlLeft").GetComponent<GUITexture>();	
		controlRight = GameObject.FindGameObjectWithTag("ControlRight").GetComponent<GUITexture>();	
		controlDefend = GameObject.FindGameObjectWithTag("ControlDefend").GetComponent<GUITexture>();	
		
		GUIPause = GameObject.FindGameObjectWithTag("Reset").GetComponent<GUITexture>();
		GUIQuit = GameObject.FindGameObjectWithTag("GUIQuit").GetComponent<GUITexture>();
		GUIRepeat = GameObject.FindGameObjectWithTag("GUIRepeat").GetComponent<GUITexture>();
		GUIPauseA = GameObject.FindGameObjectWithTag("GUIPauseA").GetComponent<GUITexture>();
		GUIQuitA = GameObject.FindGameObjectWithTag("GUIQuitA").GetComponent<GUITexture>();
		GUIRepeatA = GameObject.FindGameObjectWithTag("GUIRepeatA").GetComponent<GUITexture>();
		GUIRepeat.active = false;
		
		hitFlag = false;
		// Touchable gates every shot input in this class: 1 accepts one shot, 0 blocks until
		// NextDelivery sets it back to 1, so each delivery gets at most one shot.
		Touchable = 1; // can't touch when 0, can touch when 1
		// A scene left while paused (Quit, Repeat) must not open the next one paused.
		paused = false;
		norms = GameObject.FindWithTag("Norms").guiText;
		GUIQuit.active = false;
		GUIPauseA.active = false;
		GUIRepeatA.active = false;
		GUIQuitA.active = false;
		

		soundClick = GameObject.FindGameObjectWithTag("SoundClick").audio;
				

	
	}

	void OnEnable()
	{	
		FingerGestures.OnTap += FingerGestures_OnTap;
		FingerGestures.OnFingerSwipe += FingerGestures_OnSwipe;
	}
	
	void FingerGestures_OnTap(Vector2 fingerPos, int tapCount)
	{

		if(TPGameControl.ready && Touchable == 1)
		{
			// Shots only count once the "Bowl" animation has reached 3 seconds, the same moment
			// the ball is spawned; earlier taps are ignored instead of queued.
			if(TPGameControl.bowler["Bowl"].time >= 3)
			{
				// Tap-to-defend is only for swipe mode (controlTypeInt 0); in button mode the
				// defend button calls Tapped instead.
				if(MenuMenu.controlTypeInt == 0)
				{
					Tapped();
					Touchable = 0; // so player can't interact until next delivery	
					tapTime= Time.time;
					hitFlag = true; // used in checkNow as the swipe/tap action has happened
				}
			}
		}
		
	}
	
	void Update()
	{
		if(MenuMenu.controlTypeInt == 0)
		{
			controlUp.active = false;
			controlDown.active = false;
			controlLeft.active = false;
			controlRight.active = false;
			controlDefend.active = false;
		}		
		foreach (Touch touch in Input.touches)
		{
			// The pause button toggles: the first press freezes game time with timeScale 0 and
			// shows quit and restart, the next press hides them and sets timeScale back to 1.
			if((GUIPause.HitTest(touch.position)) && (touch.phase == TouchPhase.Began))
			{
				if(paused == false)
				{			
					soundClick.audio.Play();
					
					paused = true;			
					GUIPauseA.active = true;
					GUIRepeat.active = true;
					GUIQuit.active = true;					
					Time.timeScale = 0;						
					soundClick.audio.Play();
				}
				else
				{
					GUIRepeat.active = false;
					GUIQuit.active = false;			
					GUIPauseA.active = false;
					GUIRepeatA.active = false;
					GUIQuitA.active = false;
					Time.timeScale = 1;
					paused = false;
					
				}
				
				
				
				
			}
			
			// Quit and restart only react while paused; the pressed image shows on touch start,
			// and the action runs on touch end.
			if((GUIQuit.HitTest(touch.position)) && (paused == true))
			{
				if(touch.phase == TouchPhase.Began)
				{
					soundClick.audio.Play();
					GUIQuitA.active = true;
					soundClick.audio.Play();
				}
				
				if(touch.phase == TouchPhase.Ended)
				{
					// timeScale must go back to 1 before loading a level, or the next scene would
					// start frozen.
					Time.timeScale = 1;
					Application.LoadLevel("MenuMain");			
				}
			}
			
			
			if((GUIRepeat.HitTest(touch.position)) && (paused == true))
			{
				if(touch.phase == TouchPhase.Began)
				{
					soundClick.audio.Play();
					GUIRepeatA.active = true;
					soundClick.audio.Play();
				}
				
				if(touch.phase == TouchPhase.Ended)
				{
					Time.timeScale = 1;					
					// Restart rewinds the saved innings counters so TPGameControl.Start sees a
					// first wicket (NotFirstWicket 0) and starts a fresh innings.
					PlayerPrefs.SetInt("countBalls",1);
					PlayerPrefs.SetInt("countOvers",0);
		
					PlayerPrefs.SetInt("countTotal",0);
					PlayerPrefs.SetInt("wicketsLost",0);
					// for restart
					PlayerPrefs.SetInt("NotFirstWicket", 0);
					PlayerPrefs.SetInt("countTotalMatch", 0);
					PlayerPrefs.SetInt("countTotalMatchInit", 0);	
					
					
					PlayerPrefs.SetInt("scoreCurrent",0);
					Application.LoadLevel("Main");
				
				}
			}
				
			
			// In button mode (controlTypeInt 1) the on-screen controls are hit-tested each frame;
			// Touchable stops a second button from firing in the same delivery.
			if(MenuMenu.controlTypeInt == 1)
			{
				// don't accept touch input until ball has arrived at batsman
				if((Touchable == 1) && (paused == false) && (TPGameControl.bowler["Bowl"].time >=3))
				{
			
					
					// last condition in if statement is not needed, but it is faster when changes happan quickly		
					if((controlUp.HitTest(touch.position)) && (touch.phase == TouchPhase.Began))
					{			
						SwipedUp();
						Mistakes.CheckMistakes();
						
						Touchable = 0; // so player can't interact until next delivery	

						tapTime= Time.time;
						hitFlag = true; // used in checkNow as the swipe/tap action has happened
					}
					
					 // don't accept touch input until ball has arrived at batsman
					if((controlDown.HitTest(touch.position)) && (touch.phase == TouchPhase.Began))
					{			
						SwipedDown();
						Mistakes.CheckMistakes();
						Touchable = 0; // so player can't interact until next delivery	
						tapTime= Time.time;
					}
					
					// don't accept touch input until ball has arrived at batsman
					if((controlLeft.HitTest(touch.position)) && (touch.phase == TouchPhase.Began))
					{			
						SwipedLeft();
						Mistakes.CheckMistakes();
				
						Touchable = 0; // so player can't interact until next delivery	
						
						print(touchDelta);
						tapTime= Time.time;
						hitFlag = true; // used in checkNow as the swipe/tap action has happened
						
					}
					
					
					// don't accept touch input until ball has arrived at batsman
					if((controlRight.HitTest(touch.position)) && (touch.phase == TouchPhase.Began))
					{			
						SwipedRight();
						Mistakes.CheckMistakes();
						Touchable = 0; // so player can't interact until next delivery	
						print(touchDelta);
						tapTime= Time.time;
						hitFlag = true; // used in checkNow as the swipe/tap action has happened
					}
					
					// don't accept touch input until ball has arrived at batsman
					if((controlDefend.HitTest(touch.position)) && (touch.phase == TouchPhase.Began))
					{			
						Tapped();
						Touchable = 0; // so player can't interact until next delivery	
						tapTime= Time.time;
						hitFlag = true; // used in checkNow as the swipe/tap action has happened
					}
				}
			}
			
		}
		
	}

	void FixedUpdate ()  
	{
		// using touchDelta (trackpad)
		if(Input.touchCount > 0)
		{		
			// don't accept touch input until ball has arrived at batsman
			if(Touchable == 1 && TPGameControl.bowler["Bowl"].time >= 3 && MenuMenu.controlTypeInt == 0)
			{
				
			
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				
				touchDelta = Input.GetTouch(0).deltaPosition;
				
				// Swipe movement is scaled to a percentage of screen size so the threshold below
				// behaves the same on any resolution; for example a 20 pixel move on a 1000 pixel
				// wide screen gives 2.
				normalisedPos.x = ((touchDelta.x / Screen.width) * 100);
				normalisedPos.y = ((touchDelta.y / Screen.height) * 100);
				
				if(norms)
				{
					norms.text = "Norm X: " + normalisedPos.x + "  Norm Y: " + normalisedPos.y;
				}
				
				// LEFT OR RIGHT!
				
				if(normalisedPos.x < -1 && Mathf.Abs(normalisedPos.x) > Mathf.Abs(normalisedPos.y))
				{
					SwipedLeft();			
					// check mistakes
					Mistakes.CheckMistakes();
					Touchable = 0;
					
					
					print(touchDelta);
					tapTime= Time.time;
					hitFlag = true;
				}
					
				
				// The four direction checks are separate ifs, but only one can pass because each
				// needs its own axis to be strictly larger than the other.
				if(normalisedPos.x > 1 && Mathf.Abs(normalisedPos.x) > Mathf.Abs(normalisedPos.y))
				{
					SwipedRight();
					Mistakes.CheckMistakes();
					Touchable = 0; // so player can't interact until next delivery	
					print(touchDelta);
					tapTime= Time.time;
					hitFlag = true;
				}
					
					
					
					//check up or down result		
					if(normalisedPos.y > 1 && Mathf.Abs(normalisedPos.y) > Mathf.Abs(normalisedPos.x))
					{
						SwipedUp();
						Mistakes.CheckMistakes();
						Touchable = 0;
						tapTime= Time.time;
						hitFlag = true;
					}
					
					// Swipe down sets no hitFlag, so a leave or evade is never treated as a swing
					// at the ball.
					if(normalisedPos.y < -1 && Mathf.Abs(normalisedPos.y) > Mathf.Abs(normalisedPos.x))
					{			
						SwipedDown();
						Mistakes.CheckMistakes();
						Touchable = 0; // so player can't interact until next delivery	
						tapTime= Time.time;
					}			
					
				}
				
				
				
			}
		}	
	}
	
	void FingerGestures_OnSwipe(int fingerIndex, Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
	{
					
		
	
	}
	void OnDisable()
	{
	
		FingerGestures.OnTap -= FingerGestures_OnTap;
		FingerGestures.OnFingerSwipe -= FingerGestures_OnSwipe;
    }
	
	void SwipedLeft()
	{
		// lengthIndex 0 and 1 are full and good; on those lengths swipe left plays a sweep when
		// the saved setting is on and a pull otherwise, while short balls always get a pull.
		if(Bowler.lengthIndex == 0 || Bowler.lengthIndex == 1) // full || good
		{
			if(sweepOn == true)
			{						
				batter.animation.Play("Sweep");
				sweepPlayed = true;
			}
			else if(sweepOn == false)
			{						
				batter.animation.Play("Pull");
				pullPlayed = true;
			}			
		}
		else if(Bowler.lengthIndex == 2) // short
		{
			batter.animation.Play("Pull");
			pullPlayed = true;
		}
	
	}
	
	void SwipedRight()
	{
		batter.animation.Play("Cut");
		cutPlayed = true;
	}
	
	void SwipedUp()
	{
			
		// A good-length straight ball gets a slog instead of a straight drive, so this check must
		// stay ahead of the plain straight-line check.
		if(Bowler.lengthIndex == 1 && Bowler.lineIndex == 0) // good and straight
		{
			batter.animation.Play("Slog");
			slogPlayed = true;
		}
		else if(Bowler.lineIndex == 0) // straight
		{
			batter.animation.Play("DriveStraight");
			straightDrivePlayed = true;
		}
		else if(Bowler.lineIndex == 1) // off stump
		{
			batter.animation.Play("DriveCover");
			coverDrivePlayed = true;
		}
		else if(Bowler.lineIndex == 2) // leg stump
		{
			batter.animation.Play("DriveCover");
			coverDrivePlayed = true;
			Sounds.CrowdAww();
		}		
	}
	
	void SwipedDown()
	{
		if(Bowler.lengthIndex == 0 || Bowler.lengthIndex == 1) // full || good
		{
			batter.animation.Play("Leave");
			Sounds.CrowdAww();
		}
		else if(Bowler.lengthIndex == 2) // short
		{
			evadePlayed = true;
			batter.animation.Play("Evade");	
			Sounds.CrowdAww();
		}
	}
	
	void Tapped()
	{
		// defendPlayed is set for either defend animation, so the straight and cover defends share
		// the one flag here.
		defendPlayed = true;
		
		if(Bowler.lineIndex == 0) // straight
		{
			batter.animation.Play("Defend");
		}
		else if(Bowler.lineIndex == 1 || Bowler.lineIndex == 2) // off or leg stump
		{
			batter.animation.Play("DefendCover");		
		}
	
	}
	
	
}
