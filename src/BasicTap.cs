/*
 * Turns touches into batting shots and runs the in-game pause menu. Start looks up the tagged GUI
 * textures and resets the per-scene statics. Update handles the pause, quit and repeat buttons
 * and, in button mode, the on-screen shot buttons. FixedUpdate reads swipes in tap/swipe mode, and
 * a FingerGestures tap plays the defensive shot. Each accepted shot calls a Swiped or Tapped
 * method, which picks an animation from Bowler's current length and line indices, then sets
 * Touchable to 0 and stamps tapTime.
 */
using UnityEngine;

public class BasicTap : MonoBehaviour {
	bool sweepOn = false;
	public static GUIText norms;
	public Animation batter;
	public static float tapTime;
	public static bool hitFlag = false;
	public static GUITexture GUIPause;
	public GUITexture GUIQuit;
	public GUITexture GUIRepeat;
	public static GUITexture GUIPauseA;
	public GUITexture GUIQuitA;
	public GUITexture GUIRepeatA;
	
	//Wii
	public GUITexture controlUp;
	public GUITexture controlDown;
	public GUITexture controlLeft;
	public GUITexture controlRight;
	public GUITexture controlDefend;
	
	/// <summary>
	/// These shot flags are set to true by the shot methods below and read elsewhere; nothing in
	/// this class clears them.
	/// </summary>
	public static bool defendPlayed;
	public static bool defendPlayedCover;
	public static bool pullPlayed;
	public static bool sweepPlayed;
	public static bool slogPlayed;
	public static bool cutPlayed;
	public static bool straightDrivePlayed;
	public static bool coverDrivePlayed;
	public static bool evadePlayed;	
	public static bool paused = false;
	/// <summary>
	/// Touchable is 1 while a shot may still be played this delivery and 0 once one has been taken;
	/// every check compares it with 1.
	/// </summary>
	public static int Touchable;
	
	public Vector2 touchDelta;
    public Vector2 normalisedPos;
	
	public AudioSource soundClick;
	void Start () {
		// A stored value of 1 turns on sweepOn, so left swipes on lengths 0 and 1 play Sweep
		// instead of Pull; PlayerPrefs.GetInt returns 0 for a missing key, so Sweep is off by
		// default.
		if(PlayerPrefs.GetInt("FacebookActiveA") == 1)
		{
			sweepOn = true;
		}
		// Every tag looked up here must exist in the scene, because a missing object makes
		// FindGameObjectWithTag return null, the chained GetComponent call throw, and the rest of
		// Start is skipped.
		controlUp =  GameObject.FindGameObjectWithTag("ControlUp").GetComponent<GUITexture>();
		controlDown =  GameObject.FindGameObjectWithTag("ControlDown").GetComponent<GUITexture>();
		controlLeft =  GameObject.FindGameObjectWithTag("ControlLeft").GetComponent<GUITexture>();
		controlRight =  GameObject.FindGameObjectWithTag("ControlRight").GetComponent<GUITexture>();
		controlDefend =  GameObject.FindGameObjectWithTag("ControlDefend").GetComponent<GUITexture>();
		GUIPause = GameObject.FindGameObjectWithTag("Reset").GetComponent<GUITexture>();
		GUIQuit = GameObject.FindGameObjectWithTag("GUIQuit").GetComponent<GUITexture>();
		GUIRepeat = GameObject.FindGameObjectWithTag("GUIRepeat").GetComponent<GUITexture>();
		GUIPauseA = GameObject.FindGameObjectWithTag("GUIPauseA").GetComponent<GUITexture>();
		GUIQuitA = GameObject.FindGameObjectWithTag("GUIQuitA").GetComponent<GUITexture>();
		GUIRepeatA = GameObject.FindGameObjectWithTag("GUIRepeatA").GetComponent<GUITexture>();
		GUIRepeat.active = false;
		// Static fields keep their values across scene loads, so hitFlag and Touchable are reset
		// for the new scene; a Touchable left at 0 would block every shot.
		hitFlag = false;
		Touchable = 1;
		// A scene left while paused (Quit, Repeat) must not open the next one paused.
		paused = false;
		norms = GameObject.FindWithTag("Norms").guiText;
		GUIQuit.active = false;
		GUIPauseA.active = false;
		GUIRepeatA.active = false;
		GUIQuitA.active = false;
		soundClick = GameObject.FindGameObjectWithTag("SoundClick").audio;
	}
	
	//////////////////////////////////////////FingerGestures//////////////////////////////////////////
	void OnEnable()
	{
		// The handlers are added here and removed in OnDisable, so the static FingerGestures
		// events never hold a handler for a disabled or destroyed component.
		FingerGestures.OnTap += FingerGestures_OnTap;
		FingerGestures.OnFingerSwipe += FingerGestures_OnSwipe;
	}
	
	void FingerGestures_OnTap(Vector2 fingerPos, int tapCount)
	{
		// Taps only count in tap/swipe mode, once the bowler's "Bowl" animation has run at least 3
		// seconds, and while no shot has been played this delivery.
		if(GameControl.ready == true && Touchable == 1 && GameControl.bowler["Bowl"].time >= 3 && MenuMenu.controlTypeInt == 0)
		{
			Tapped();
			// Touchable set to 0 locks out further shots until GameControl.NextDelivery sets it back
			// to 1.
			Touchable = 0;
			tapTime = Time.time;
			hitFlag = true;
		}
	}
	
	void Update () 
	{
		if(MenuMenu.controlTypeInt == 0)
		{
			controlUp.active = false;
			controlDown.active = false;
			controlLeft.active = false;
			controlRight.active = false;
			controlDefend.active = false;
		}
		foreach(Touch touch in Input.touches)
		{
			///PAUSE/////////////////////////////////////////////////////////////
			if (touch.phase == TouchPhase.Began)
			{
				// Pause toggles on the first frame of a touch. Time.timeScale 0 stops FixedUpdate,
				// which freezes swipe shots, while Update keeps running and can receive the resume
				// touch.
				if(GUIPause.HitTest(touch.position))
				{
					if(paused == false)
					{
						soundClick.audio.Play();
						paused = true;
						GUIPauseA.active = true;
						GUIRepeat.active = true;
						GUIQuit.active = true;
						Time.timeScale = 0.0f;
						soundClick.audio.Play();
					}
					else
					{
						GUIRepeat.active = false;
						GUIQuit.active = false;
						GUIPauseA.active = false;
						GUIRepeatA.active = false;
						GUIQuitA.active = false;
						Time.timeScale = 1.0f;
						paused = false;
					}
				}
			}
			///QUIT/////////////////////////////////////////////////////////////
			if(GUIQuit.HitTest(touch.position) && paused == true)
			{
				if(touch.phase == TouchPhase.Began)
				{
					soundClick.audio.Play();
					GUIQuitA.active = true;
					soundClick.audio.Play();
				}
				if(touch.phase == TouchPhase.Ended)
				{
					// Time.timeScale is global and survives LoadLevel, so it is restored first;
					// otherwise the next scene would open frozen.
					Time.timeScale = 1.0f;
					Application.LoadLevel("MenuMain"); 
				}
			}
			//REPEAT////////////////////////////////////////////////////////////
			if(GUIRepeat.HitTest(touch.position) && paused == true)
			{
				if(touch.phase == TouchPhase.Began)
				{
					soundClick.audio.Play();
					GUIRepeatA.active = true;
					soundClick.audio.Play();
				}
				if(touch.phase == TouchPhase.Ended)
				{
					Time.timeScale = 1.0f;
					// Before Main is reloaded, the stored match counters are reset: the ball count
					// restarts at 1 and every other counter goes to 0.
					PlayerPrefs.SetInt("countBalls", 1);
					PlayerPrefs.SetInt("countOvers", 0);
					PlayerPrefs.SetInt("countTotal", 0);
					PlayerPrefs.SetInt("wicketsLost", 0);
					PlayerPrefs.SetInt("scoreCurrent", 0);
					PlayerPrefs.SetInt("NotFirstWicket", 0);
					PlayerPrefs.SetInt("countTotalMatch", 0);
					PlayerPrefs.SetInt("countTotalMatchInit", 0);
					Application.LoadLevel("Main"); 
				}
			}
			///////////////////Wii/////////////////////////////////////////////////
			if(MenuMenu.controlTypeInt == 1 && Touchable == 1 && paused == false && GameControl.bowler["Bowl"].time >= 3)
			{	
				if(controlUp.HitTest(touch.position) && touch.phase == TouchPhase.Began) //up
				{
		      		SwipedUp();
					Mistakes.CheckMistakes();
					Touchable = 0;
					tapTime = Time.time;
					hitFlag = true;
				}
				if(controlDown.HitTest(touch.position) && touch.phase == TouchPhase.Began) //down
				{
		      		SwipedDown();
					Mistakes.CheckMistakes();
					Touchable = 0;
					tapTime = Time.time;
				}
				if(controlLeft.HitTest(touch.position) && touch.phase == TouchPhase.Began) //left
				{
		      		SwipedLeft();
					Mistakes.CheckMistakes();
					Touchable = 0;
					print(touchDelta);
					tapTime = Time.time;
					hitFlag = true;
				}
				if(controlRight.HitTest(touch.position) && touch.phase == TouchPhase.Began) //right
				{
		      		SwipedRight();
					Mistakes.CheckMistakes();
					Touchable = 0;
					print(touchDelta);
					tapTime = Time.time;
					hitFlag = true;
				}
				if(controlDefend.HitTest(touch.position) && touch.phase == TouchPhase.Began) //defend
				{
		      		Tapped();
					Touchable = 0;
					tapTime = Time.time;
					hitFlag = true;
				}
			}
		}
	}
	
	void FixedUpdate()
	{
		// Swipes are read only in tap/swipe mode, only from the first touch, and only while a shot
		// is allowed and the Bowl animation is at least 3 seconds in.
		if(Input.touchCount > 0 && Touchable == 1 && GameControl.bowler["Bowl"].time >= 3 && MenuMenu.controlTypeInt == 0)
		{
	      if(Input.GetTouch(0).phase == TouchPhase.Moved) // this works for a flick per frame up or down
	      {
	          // Update delta position each frame
	          touchDelta = Input.GetTouch(0).deltaPosition;
				
	          // The pixel movement since the last frame becomes a percentage of screen size, so
	          // the threshold of 1 below means one percent. Example: on a 1280 by 720 screen, a
	          // move of (-20, 5) pixels gives about (-1.56, 0.69), which passes the left test.
	          normalisedPos.x = (touchDelta.x / Screen.width) * (100);
	          normalisedPos.y = (touchDelta.y / Screen.height) * (100);				
				
				if(norms)
	          	norms.text = "Norm X: " + normalisedPos.x + "  Norm Y: " + normalisedPos.y;
			
			// Each direction needs its axis to dominate strictly, so at most one of the four tests
			// passes per step and an exact diagonal passes none; a move under one percent waits
			// for a later step.
			if(normalisedPos.x < -1 && Mathf.Abs(normalisedPos.x) > Mathf.Abs(normalisedPos.y)) //left
			{
	      		SwipedLeft();
				Mistakes.CheckMistakes();
				Touchable = 0;
				print(touchDelta);
				tapTime = Time.time;
				hitFlag = true;
			}
			
			if(normalisedPos.x > 1 && Mathf.Abs(normalisedPos.x) > Mathf.Abs(normalisedPos.y)) //right
			{
	      		SwipedRight();
				Mistakes.CheckMistakes();
				Touchable = 0;
				print(touchDelta);
				tapTime = Time.time;
				hitFlag = true;
			}
			
			if(normalisedPos.y > 1 && Mathf.Abs(normalisedPos.y) > Mathf.Abs(normalisedPos.x)) //up
			{
	      		SwipedUp();
				Mistakes.CheckMistakes();
				Touchable = 0;
				tapTime = Time.time;
				hitFlag = true;
			}	
			
			if(normalisedPos.y < -1 && Mathf.Abs(normalisedPos.y) > Mathf.Abs(normalisedPos.x)) //down
			{
	      		SwipedDown();
				Mistakes.CheckMistakes();
				Touchable = 0;
				tapTime = Time.time;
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
	//////////////////////////////////////////////////////////////////////////////////////////////////////////
	void SwipedLeft()
	{
		// Lengths 0 and 1 play Sweep when sweepOn is set and Pull otherwise; length 2 always
		// pulls, and any other value plays nothing.
		if(Bowler.lengthIndex == 0 || Bowler.lengthIndex == 1)
		{
			if(sweepOn)
			{
				batter.animation.Play("Sweep");
				sweepPlayed = true;
			}
			else if(!sweepOn)
			{
				batter.animation.Play("Pull");
				pullPlayed = true;
			}
		}
		else if(Bowler.lengthIndex == 2)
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
		if(Bowler.lengthIndex == 1 && Bowler.lineIndex == 0)
		{
			batter.animation.Play("Slog");
			slogPlayed = true;
		}
		else if(Bowler.lineIndex == 0)
		{
			batter.animation.Play("DriveStraight");
			straightDrivePlayed = true;
		}
		else if(Bowler.lineIndex == 1)
		{
			batter.animation.Play("DriveCover");
			coverDrivePlayed = true;
		}
		else if(Bowler.lineIndex == 2)
		{
			batter.animation.Play("DriveCover");
			coverDrivePlayed = true;
			Sounds.CrowdAww();
		}
	}
	
	void SwipedDown()
	{
		// Lengths 0 and 1 leave the ball without setting any shot flag; only length 2 sets
		// evadePlayed, and both cases play the crowd sound.
		if(Bowler.lengthIndex == 0 || Bowler.lengthIndex == 1)
		{
			batter.animation.Play("Leave");
			Sounds.CrowdAww();
		}
		else if(Bowler.lengthIndex == 2)
		{
			evadePlayed = true;
			batter.animation.Play("Evade");
			Sounds.CrowdAww();
		}
	}
	
	void Tapped()
	{
		// defendPlayed is set before the line test, so it is true even when lineIndex is outside 0
		// to 2 and no animation plays.
		defendPlayed = true;
		if(Bowler.lineIndex == 0)
		{
			batter.animation.Play("Defend");
		}
		else if(Bowler.lineIndex == 1 || Bowler.lineIndex == 2)
		{
			batter.animation.Play("DefendCover");
		}
	}

}
