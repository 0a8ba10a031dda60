/*
 * Reads the player's input during training and turns it into one shot per ball. A tap plays a
 * defence, and a swipe plays a shot chosen from TrainBowlingMachine.lineIndex and lengthIndex;
 * either way a static shot flag is raised, tapTime is stamped and hitFlag is set for other classes
 * to read. Touchable limits this to one shot until something resets it, and TutorialA.TutLevel
 * decides which gestures count, with 100 allowing all. Update separately runs the pause overlay,
 * which stops game time and offers quit and restart.
 */
using UnityEngine;

public class TrainBasicTap : MonoBehaviour {

	/// <summary>
	/// When true, a left swipe at lengths 0 and 1 plays the sweep instead of the pull; Start sets
	/// it from a saved PlayerPrefs flag.
	/// </summary>
	private bool sweepOn;
	public static GUIText norms;
	public	Animation batter;

	public static float tapTime;
	/// <summary>
	/// Raised with tapTime when a shot is played; this class lowers it only in Start.
	/// </summary>
	public static bool hitFlag;
	
	
	public GUITexture GUIPause;
	public GUITexture GUIQuit;
	public GUITexture GUIRepeat;
	
	/// <summary>
	/// The A textures are the highlighted states shown while a button is pressed or the game is
	/// paused.
	/// </summary>
	public GUITexture GUIPauseA;
	public GUITexture GUIQuitA;
	public GUITexture GUIRepeatA;
	
	
	public static bool defendPlayed;					//defensive shot played
	public static  bool defendPlayedCover;
	public static bool pullPlayed;						//pull shot played
	public static bool cutPlayed;						//cut shot played
	public static bool straightDrivePlayed;				//straight drive played
	public static bool coverDrivePlayed;				//cover drive played
	public static bool evadePlayed;						//evade played
	public static bool paused=false;
	public static bool sweepPlayed;                     //sweep shot played
	public static bool slogPlayed;                       //slog played
	/// <summary>
	/// 1 while a shot may still be played for the current ball; the first accepted tap or swipe
	/// sets it to 0.
	/// </summary>
	public static int Touchable;
	public Vector2 touchDelta;
	public Vector2 normalisedPos;

	public AudioSource soundClick;

	void Start () {
		// sweepOn is never set false here, so it stays false unless the saved flag is 1.
		if(PlayerPrefs.GetInt("FacebookActiveA") == 1)
		{
			sweepOn = true;
		}

		GUIPause = (GameObject.FindGameObjectWithTag("Reset")).GetComponent<GUITexture>();
		GUIQuit = (GameObject.FindGameObjectWithTag("GUIQuit")).GetComponent<GUITexture>();
		GUIRepeat = (GameObject.FindGameObjectWithTag("GUIRepeat")).GetComponent<GUITexture>();
		
		GUIPauseA = (GameObject.FindGameObjectWithTag("GUIPauseA")).GetComponent<GUITexture>();
		GUIQuitA = (GameObject.FindGameObjectWithTag("GUIQuitA")).GetComponent<GUITexture>();
		GUIRepeatA = (GameObject.FindGameObjectWithTag("GUIRepeatA")).GetComponent<GUITexture>();
		
		// All overlay buttons start hidden; only the pause button is left showing.
		GUIRepeat.active = false;
		
		soundClick = GameObject.FindWithTag("SoundClick").audio;
		
		hitFlag=false;
		Touchable=1;
		GUIQuit.active = false;
		
		
		
		GUIPauseA.active = false;
		GUIRepeatA.active = false;
		GUIQuitA.active = false;
			paused = false;
		
	}

	// So we'll start listening for finger gestures now:
	void OnEnable()
	{
		// OnDisable removes these handlers from the static gesture events, so a disabled or
		// destroyed object stops receiving them.
		FingerGestures.OnTap += FingerGestures_OnTap;
		FingerGestures.OnFingerSwipe += FingerGestures_OnSwipe;
	}
	
	void FingerGestures_OnTap (Vector2 fingerPos, int tapCount)
	{
		
		
		// Taps are accepted at tutorial level 0 whatever BowledFlag is, and in free play (level
		// 100) only once the ball is bowled.
		if(TutorialA.TutLevel == 0 || (TutorialA.TutLevel == 100&& TrainGameControl.BowledFlag ==1))
		{
			// A tap counts only between 0.2 and 2 seconds of game time, and only while no shot has
			// been played for this ball.
			if(Touchable == 1 && TrainGameControl.gameTime >= 0.2 && TrainGameControl.gameTime <=2.0)
			{
				Tapped();
				
				// Touchable 0 stops this handler and the swipe check in FixedUpdate from playing a
				// second shot for the same ball.
				Touchable=0;
				tapTime = Time.time;
				hitFlag = true;
				
			}
		}
		
	}



	void Update () {

		foreach(Touch touch in Input.touches)
		{
			// The pause button toggles only on a new touch and never in tutorial mode. Pausing
			// sets Time.timeScale to 0, which also stops FixedUpdate and so the swipe checks.
			if (touch.phase == TouchPhase.Began && GUIPause.HitTest(touch.position) && !TutorialA.TutorialMode)
			{
				if(paused == false)
				{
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
			// Quit and restart respond only while paused: pressing highlights the button, and
			// releasing acts.
			if (GUIQuit.HitTest(touch.position) && paused)
			{
				if(touch.phase == TouchPhase.Began)
				{
					GUIQuitA.active = true;
					soundClick.audio.Play();
				}
				if (touch.phase == TouchPhase.Ended)
				{	
					// Time.timeScale is global and survives a scene load, so it is set back to 1
					// before leaving.
					Time.timeScale = 1.0f;
					Application.LoadLevel("MenuMain");
				}
			}
			if (GUIRepeat.HitTest(touch.position) && paused)
			{
				if(touch.phase == TouchPhase.Began)
				{
					GUIRepeatA.active = true;
					soundClick.audio.Play();
				}
				if (touch.phase == TouchPhase.Ended)
				{	
					
					Time.timeScale = 1.0f;
					GUIPauseA.active = false;
					Application.LoadLevel("Training");
					
				}
			}
			
		}
	}
		
	void FixedUpdate () {
		
		// In tutorial mode both pause textures are hidden on every physics step.
		if(TutorialA.TutorialMode){
			GUIPauseA.active = false;
			GUIPause.active = false;
		}
		
		
		// Swipes are read only from the first touch, once the ball is bowled and while no shot has
		// been played.
		if (Input.touchCount > 0 && Touchable == 1 && TrainGameControl.BowledFlag ==1 )
		{
			
			if (Input.GetTouch (0).phase == TouchPhase.Moved ){
				
				
				
				touchDelta = Input.GetTouch(0).deltaPosition;
				// Movement since the last frame as a percentage of screen size. A gesture needs
				// more than 1 percent along its axis and must be larger on that axis than on the
				// other. Example: 30 px left on a 1920-wide screen gives -1.56, a left swipe if
				// the vertical share is smaller.
				normalisedPos.x = touchDelta.x/Screen.width*100;
				normalisedPos.y = touchDelta.y/Screen.height*100;
				
				if(TutorialA.TutLevel == 4|| (TutorialA.TutLevel == 100)) 
				{
					// The four direction tests exclude each other, so at most one shot fires per
					// call even though Touchable is not rechecked between them.
					if(normalisedPos.x < -1 && Mathf.Abs(normalisedPos.x) > Mathf.Abs(normalisedPos.y))
					{
						
						
						SwipedLeft ();
						
						Touchable = 0;
						print(touchDelta);
						tapTime= Time.time;
						hitFlag = true;
					}
					
				}
				
				if(TutorialA.TutLevel == 5 || (TutorialA.TutLevel == 100)) 
				{
					if(normalisedPos.x > 1  && Mathf.Abs(normalisedPos.x) > Mathf.Abs (normalisedPos.y)){
						
						SwipedRight ();
						
						Touchable = 0;
						
						print(touchDelta);
						tapTime= Time.time;
						hitFlag = true;
					}
				}
				if(TutorialA.TutLevel == 2 || (TutorialA.TutLevel == 100)) 
				{
					if(normalisedPos.y > 1  && Mathf.Abs(normalisedPos.y) > Mathf.Abs (normalisedPos.x)){
						
						SwipedUp ();
						Touchable = 0;
						
						
						tapTime= Time.time;
						hitFlag = true;
					}
				}
				
				
				// Down swipes count at tutorial levels 1 and 3 as well as in free play.
				if(TutorialA.TutLevel == 1 || TutorialA.TutLevel == 3  || (TutorialA.TutLevel == 100)) 
				{
					if(normalisedPos.y < -1  && Mathf.Abs(normalisedPos.y) > Mathf.Abs (normalisedPos.x)){
						
						SwipedDown();
						
						
						Touchable = 0;
						tapTime= Time.time;
						hitFlag = true;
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
	
	/// <summary>
	/// Length 0 or 1 plays the sweep when it is enabled and the pull otherwise; length 2 always
	/// pulls.
	/// </summary>
	void SwipedLeft()
	{
		if(TrainBowlingMachine.lengthIndex == 0 || TrainBowlingMachine.lengthIndex == 1)
		{
			if(sweepOn)
			{
				batter.animation.Play ("Sweep");
				sweepPlayed = true;
			}
			else if(!sweepOn)
			{
				batter.animation.Play ("Pull");
				pullPlayed = true;
			}
		}
		else if(TrainBowlingMachine.lengthIndex == 2)
		{
			batter.animation.Play ("Pull");
			pullPlayed = true;
		}
	}
	
	void SwipedRight()
	{
		batter.animation.Play ("Cut");
		cutPlayed = true;
	}
	
	void SwipedUp()
	{
		if(TrainBowlingMachine.lengthIndex == 1 && TrainBowlingMachine.lineIndex == 0 )
		{
			batter.animation.Play ("Slog");
			slogPlayed = true;
		}
		
		else if(TrainBowlingMachine.lineIndex == 0)
		{
			batter.animation.Play ("DriveStraight");
			straightDrivePlayed = true;
		}
		else if(TrainBowlingMachine.lineIndex == 1)
		{
			batter.animation.Play ("DriveCover");
			coverDrivePlayed = true;
		}
		else if(TrainBowlingMachine.lineIndex == 2)
		{
			batter.animation.Play ("DriveCover");
			coverDrivePlayed = true;
		}
		
	}
	
	/// <summary>
	/// A leave only plays an animation and raises no shot flag; evadePlayed is what stops
	/// TrainBall's head-hit reaction.
	/// </summary>
	void SwipedDown()
	{
		if(TrainBowlingMachine.lengthIndex == 0 || TrainBowlingMachine.lengthIndex == 1)
		{
			batter.animation.Play ("Leave");
		}
		else if(TrainBowlingMachine.lengthIndex == 2)
		{
			evadePlayed = true;
			batter.animation.Play ("Evade");
		}
		
	}
	
	void Tapped()
	{
		// defendPlayed is raised whatever the line; the line only picks the animation.
		defendPlayed = true;
		if(TrainBowlingMachine.lineIndex == 0)
		{
			batter.animation.Play ("Defend");
		}
		else if(TrainBowlingMachine.lineIndex == 1 || TrainBowlingMachine.lineIndex == 2)
		{
			batter.animation.Play ("DefendCover");
		}

	}

}
