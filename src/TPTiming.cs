/*
 * Grades the timing of a batting tap against the bowler's release and turns it into a hit on the
 * ball's rigidbody. Each FixedUpdate measures delta from TPBasicTap.tapTime and
 * TPGameControl.releaseTime. When TPBasicTap raises hitFlag, GetTiming maps delta to a grade, a
 * multiplier and a delay, and the branch for the shot played sets the static direction and speed
 * fields. HitBall then waits for the delay and applies the impulse, while runs and dismissals go
 * to TPShotResult.ShowResultDelay and Bowler aggression is adjusted.
 */
using UnityEngine;
using System.Collections;

public class TPTiming : MonoBehaviour 
{
	public ParticleSystem burst;
	/// <summary>
	/// Seconds from release to tap, recomputed every FixedUpdate before GetTiming reads it.
	/// </summary>
	public static float delta; 
	public static float multiplier;
	public static float VectorX;
	public static float VectorY;
	public static float VectorZ;
	public static float  speedMultiplier;
	public static float reboundMultiplier;
	public static float delay;
	public Animation cameraOnDrive;
	public static GUIText GUITiming;
	public static int scoreCurrent;
	/// <summary>
	/// timing is GetTiming's grade of 0 or 2 to 7, where 4 is best; defendTiming takes the same
	/// grades.
	/// </summary>
	public static int timing;
	public static int defendTiming;
	public float signA;
	public int sign;
	public static int nickChance;
	public static int nickRand;
	public static int nick;
	
	public Animation cameraPull;	
	public static string outMethod;
	public static float randX;
	public static bool sixHitLikely;
	
	void Start () 
	{
		delta = 0; GUITiming = GameObject.FindWithTag("GUITiming").guiText;	
		cameraPull = GameObject.FindGameObjectWithTag("Camera").animation;
		cameraOnDrive = GameObject.FindGameObjectWithTag("Camera").animation;	
		sign = 0;
		signA = 0;
		Timing.outMethod = "bowled";
		sixHitLikely = false;
	}	
	
	
	void FixedUpdate () 
	{
		delta = TPBasicTap.tapTime - TPGameControl.releaseTime;	
		
		// Speed scale relative to a ball speed of 23, where it equals 1; most shot branches
		// multiply their speed by it.
		reboundMultiplier = Bowler.ballSpeed/23;
		if(TPBasicTap.hitFlag)
		{
			// Clearing the flag first makes each tap count once. GetTiming must run before the
			// shot branches, because they read timing, defendTiming and delay.
			TPBasicTap.hitFlag = false;
			float tempTiming = GetTiming ();
			
			//DEFEND--------------------------------------------------------------------------
		
			if (TPBasicTap.defendPlayed)
			{	
				// A defensive shot pushes the ball gently forward at twice the rebound scale and
				// lowers the bowler's aggression, but only when defendTiming is 2 or more, which
				// excludes very early and past-16 taps.
				if (Bowler.defendOnStraight && defendTiming >= 2)
				{
					VectorX = 0.05f;
					VectorY = -0.1f;
					VectorZ = 1f;
					speedMultiplier = 2*reboundMultiplier;
					StartCoroutine(HitBall());
					Bowler.RemoveAgression(1);
				}
				if (Bowler.defendOnCover && defendTiming >= 2)
				{
					VectorX = 0.09f;
					VectorY = -0.1f;
					VectorZ = 1f;
					speedMultiplier = 2*reboundMultiplier;
					StartCoroutine(HitBall());
					Bowler.RemoveAgression(1);
				}
			}	
		
			
			//PULL--------------------------------------------------------------------------
			
			if (TPBasicTap.pullPlayed)
			{	
			cameraPull.animation.Play("camera_pull");
				if (Bowler.pullOn)
				{
					// An Excellent pull on a pull-length ball is a six: the ball goes sideways and
					// up, six runs are added at once, and the result text follows half a second
					// later.
					if (timing == 4)
					{
						VectorX = -1; 
						VectorY = 0.05f;
						VectorZ = 0.5f;
						speedMultiplier = (3.5f)*tempTiming*reboundMultiplier;	
						StartCoroutine(HitBall());
						Timing.scoreCurrent += 6;
						StartCoroutine(TPShotResult.ShowResultDelay(6,0.5f));	
						Bowler.AddAgression(3);
						sixHitLikely = true;
					}
					
					if (timing == 3 || timing == 5)
					{
						
						VectorX = -1; 
						VectorY = -0.05f;
						VectorZ = -0.5f;
						
						speedMultiplier = (2.5f)*tempTiming*reboundMultiplier;
						StartCoroutine(HitBall());
						Timing.scoreCurrent += 4;
						StartCoroutine(TPShotResult.ShowResultDelay(4,0.5f));	
						Bowler.AddAgression(2);
					}
					
					if (timing == 2)
					{
						VectorX = 0; 
						VectorY = 0f;		
						VectorZ = 0f;
		
					}
					
					// A late or very late pull pops the ball straight up and counts as caught,
					// with the out result delayed by one second.
					if (timing >= 6)
					{
						VectorX = 0; 
						VectorY = 0.1f;
						VectorZ = 0;
						speedMultiplier = 2;
						StartCoroutine(HitBall());
						StartCoroutine(TPShotResult.ShowResultDelay(10,1));
						Mistakes.AddOutMistakes();
						Timing.outMethod = "caught";
					}
				}
			}
		
		
		
			//CUT------------------------------------------------------------------------------
			
			if (TPBasicTap.cutPlayed)
			{
				cameraPull.animation.Play("camera_pull");
				if (Bowler.cutOn)
				{
					if (timing == 4)
					{
						VectorX = 1; 
						VectorY =  0.3f;
						VectorZ = -1.5f;
						speedMultiplier =(1.25f)*reboundMultiplier;
						StartCoroutine(HitBall());
						Timing.scoreCurrent += 2;
						StartCoroutine(TPShotResult.ShowResultDelay(2,0.5f));
						Bowler.AddAgression(2);
					}
					
					if (timing == 3 || timing == 5)
					{
						VectorX = 1; 
						VectorY = 0.3f;
						VectorZ = -1.5f;
						speedMultiplier = (1f)*reboundMultiplier;
						StartCoroutine(HitBall());
						Timing.scoreCurrent += 1;
						StartCoroutine(TPShotResult.ShowResultDelay(1,0.5f));
						Bowler.AddAgression(1);
					}
					
					if (timing == 6)
					{
						// CheckNick(9) nicks on 9 of 11 draws, so a late cut is caught behind
						// about 82 percent of the time; otherwise the ball is not hit.
						CheckNick (9);
						if (nick == 1)
						{
							VectorX = 0.12f; 
							VectorY = 0f;
							VectorZ = 0f;
							speedMultiplier = 2f*reboundMultiplier;
							StartCoroutine(HitBall());
							StartCoroutine(TPShotResult.ShowResultDelay(10,1));
							Bowler.AddAgression(1);
							Mistakes.AddOutMistakes();
							Timing.outMethod = "caught behind";
						}
					}					
				}
			}
			
			//SWEEP--------------------------------------------------------------------------
			
			if (TPBasicTap.sweepPlayed)
			{
				cameraPull.animation.Play("camera_pull");
				// A sweep connects only when the ball is set for a straight drive and the tap is
				// Excellent, and it is then always a six.
				if (Bowler.straightDriveOn && timing == 4)
				{
					VectorX = -1;
					VectorY = 0.55f;
					VectorZ = -0.5f;
					speedMultiplier = (1.5f)*tempTiming*reboundMultiplier;
					StartCoroutine(HitBall());
					Timing.scoreCurrent += 6;
					StartCoroutine(TPShotResult.ShowResultDelay(6,0.5f));	
					Bowler.AddAgression(3);
				}
			}
			//STRAIGH DRIVE------------------------------------------------------------------
			
			if (TPBasicTap.straightDrivePlayed && Bowler.straightDriveOn)
			{
				
				// Drives set holdTime to 7 and add no runs in this method.
				if (timing == 4)
				{
					TPGameControl.holdTime = 7;
					VectorX = -0.05f;
					VectorY = -0.2f;
					VectorZ = 1f;
					speedMultiplier = (5.5f)*reboundMultiplier;
					StartCoroutine(HitBall());
					Bowler.AddAgression(3);
				}
				if (timing == 3 || timing == 5)
				{
					TPGameControl.holdTime = 7;
					
					// Random.Range with ints excludes the upper bound, so sign is -1, 0 or 1, and
					// signA is 1 two times out of three, tilting the drive upward.
					sign = Random.Range(-1,2);
					if (sign == -1 || sign == 0)
					{
						signA = 1;
					}
					
					if (sign == 1)
					{
						signA = -1;
					}
						
					VectorX = -0.025f;
					VectorY = signA*0.05f;
					VectorZ = 1f;
					speedMultiplier = (3f)*reboundMultiplier;
					StartCoroutine(HitBall());
					Bowler.AddAgression(1);
				}
				
				if (timing == 2)
				{
					VectorX = -0.02f;
					VectorY = 0.1f;
					VectorZ = 1f;
					speedMultiplier = 1f*reboundMultiplier;
					StartCoroutine(HitBall());
					
				}
				if (timing == 6)
				{
					VectorX = -0.02f;
					VectorY = 0.1f;
					VectorZ = 1f;
					speedMultiplier = 1.5f*reboundMultiplier;
					StartCoroutine(HitBall());
				}
			}
			
			//SLOG-----------------------------------------------------------------------
			
			if (TPBasicTap.slogPlayed)
			{
				if (timing == 4)
				{
					TPGameControl.holdTime = 7;
					VectorX = -0.15f;
					VectorY = 0.1f;
					VectorZ = 0.5f;
					speedMultiplier = (5f)*reboundMultiplier;
					StartCoroutine(HitBall());
					Bowler.AddAgression(3);
					sixHitLikely = true;
					
				}
				
				if (timing == 3 || timing == 5)
				{
					TPGameControl.holdTime = 7;
					VectorX = -0.1f;
					VectorY = 0.1f;
					VectorZ = 0.5f;
					speedMultiplier = (2.5f)*reboundMultiplier;
					StartCoroutine(HitBall());
					Bowler.AddAgression(1);
				}
				
				if (timing == 2)
				{
					VectorX = -0.15f;
					VectorY = 0.1f;
					VectorZ = 0.5f;
					speedMultiplier = 2*reboundMultiplier;
					StartCoroutine(HitBall());
				}
				if (timing == 6)
				{
					VectorX = -0.15f;
					VectorY = 0.1f;
					VectorZ = 0.5f;
					speedMultiplier = 2f*reboundMultiplier;
					StartCoroutine(HitBall());
				}
			}	
			
			//COVER DRIVE-----------------------------------------------------------------
			
			if (TPBasicTap.coverDrivePlayed && Bowler.coverDriveOn)
			{
				if (timing == 4)
				{
					TPGameControl.holdTime = 7;
					VectorX = 0.15f;
					VectorY = -0.2f;
					VectorZ = 1f;
					speedMultiplier = (4.5f)*reboundMultiplier;
					StartCoroutine(HitBall());
					Bowler.AddAgression(2);
				}
				
				if (timing == 3 || timing == 5)
				{
					TPGameControl.holdTime = 7;
					VectorX = 0.15f;
					VectorY = -0.1f;
					VectorZ = 1f;
					speedMultiplier = (2.5f)*reboundMultiplier;
					StartCoroutine(HitBall());
					Bowler.AddAgression(1);
				}
				
				if (timing == 2)
				{	
					TPGameControl.holdTime = 6;
					VectorX = 0.1f;
					VectorY = 0.1f;
					VectorZ = 1f;
					speedMultiplier = 2f*reboundMultiplier;
					StartCoroutine(HitBall());
				}
				// With a nick, the ball is edged sideways at a fixed speed of 1 and the out
				// follows half a second later; without one, it is a soft drive. HitBall runs after
				// the if in both cases.
				if (timing == 6)
				{
					CheckNick (9);
					if (nick == 1)
					{
						
						TPGameControl.holdTime = 6;
					VectorX = 0.2f;
					VectorY = 0f;
					VectorZ = 0f;
					speedMultiplier = 1f;
					StartCoroutine(TPShotResult.ShowResultDelay(10,0.5f));
					Mistakes.AddOutMistakes();
					Timing.outMethod = "caught behind";
					}
					else
					{
						TPGameControl.holdTime = 6;
						VectorX = 0.05f;
						VectorY = 0.1f;
						VectorZ = 1f;
						speedMultiplier = 2*reboundMultiplier;
					}
					StartCoroutine(HitBall());
				}	
				if (timing == 7)
				{
					Sounds.CrowdAww();
				}
			}
		}
	}
	
	/// <summary>
	/// Scales delta by ball speed and compares it with fractions of 20, giving band edges at 8, 9,
	/// 10, 11, 12, 14 and 16. Bands share their edges and later checks overwrite earlier ones, so
	/// an exact 10 grades Excellent. Example: delta 0.4 at speed 26 gives 10.4, which is Excellent,
	/// with timing 4, multiplier 1 and delay 0.2.
	/// </summary>
	public static float GetTiming()
	{
	float localTimeScaled = delta*Bowler.ballSpeed;
	float localTimingLimit = 20f;
	
		if(localTimeScaled<=0.4*localTimingLimit)
		{											
			multiplier = 0f;			
			GUITiming.text = "Very Early";
			timing = 0;
			defendTiming = 0;
		}
		
		if(localTimeScaled>=0.4*localTimingLimit && localTimeScaled<=0.45*localTimingLimit)
		{											
			multiplier = 0.5f;					
			GUITiming.text = "Early";
			// A ball faster than 23 gets a shorter or equal wait before impact, here and in the
			// later bands.
			if (Bowler.ballSpeed>23)
				delay = 0.2f;
			else delay = 0.3f;
			defendTiming = 2;
			timing = 2;
		}
		if(localTimeScaled>=0.45*localTimingLimit && localTimeScaled<= 0.5*localTimingLimit)
		{												
			multiplier = 0.75f;						
			GUITiming.text = "Early Good";	
			if (Bowler.ballSpeed>23)
				delay = 0.2f;
			else delay = 0.25f;
			defendTiming = 3;
			timing = 3;
		}
		
		if(localTimeScaled>=0.5*localTimingLimit && localTimeScaled<=0.55*localTimingLimit)
		{											
			multiplier = 1f;						
			GUITiming.text = "Excellent";
			if (Bowler.ballSpeed>23)
				delay = 0.2f;
			else delay = 0.2f;
			timing = 4;
			defendTiming = 4;
		}
		if(localTimeScaled>=0.55*localTimingLimit && localTimeScaled<=0.6*localTimingLimit)
		{											
			multiplier = 0.75f;						
			GUITiming.text = "Good Late";
			if (Bowler.ballSpeed>23)
				delay = 0.14f;
			else delay = 0.175f;
			timing = 5;
			defendTiming = 5;
		}
		
		if(localTimeScaled>=0.6*localTimingLimit && localTimeScaled<=0.7*localTimingLimit)
		{											
			multiplier = 0.5f;						
			GUITiming.text = "Late";	
			if (Bowler.ballSpeed>23)
				delay = 0.07f;
			else delay = 0.175f;
			timing = 6;
			defendTiming = 6;
		}
		
		if(localTimeScaled>=0.7*localTimingLimit && localTimeScaled<=0.8*localTimingLimit)
		{												
			multiplier = 0f;						
			GUITiming.text = "Very Late";
			delay = 0f;
			timing = 7;
			defendTiming = 7;
		}
		// Past 16 the grade is reset to 0, the same as very early, and the timing text stays
		// "Very Late".
		if(localTimeScaled>=0.8*localTimingLimit)
		{
			multiplier = 0f;
			GUITiming.text = "Very Late";
			delay = 0f;
			timing = 0;
			defendTiming = 0;
		}
		return multiplier;
	}
	
	/// <summary>
	/// The impulse scale is 11 times speedMultiplier. Example: an Excellent straight drive at ball
	/// speed 23 has speedMultiplier 5.5, so the vector (-0.05 plus randX, -0.2, 1) is multiplied by
	/// 60.5.
	/// </summary>
	IEnumerator HitBall()
	{
		yield return new WaitForSeconds(delay);
		// Adds up to 0.05 of random sideways spread to each hit.
		randX = Random.Range(-0.05f, 0.05f);
		rigidbody.AddForce(new Vector3(VectorX + randX, VectorY, VectorZ) * (22*speedMultiplier/2), ForceMode.Impulse);
		Sounds.BatSound();
		// Excellent pulls and slogs set sixHitLikely, and only Start clears it, so every later hit
		// in this scene load also spawns the burst.
		if (sixHitLikely)
		{
			Instantiate(burst, transform.position, Quaternion.identity);
		}
		// Camera on drive, Ball on Drive
		if (TPBasicTap.straightDrivePlayed)
		{
			// The drive camera follows the grade held in Timing.timing and plays for values 4 or
			// 5.
			if (Timing.timing == 4 || Timing.timing == 5)
			{
				cameraOnDrive.animation.Play("camera_ondrive");
			}
		}
	}	
			
	/// <summary>
	/// Draws 0 to 10 inclusive, so a nick comes up with probability nickChance out of 11; the
	/// result is also kept in the static nick.
	/// </summary>
	public static int CheckNick (int nickChance)
	{
		nickRand = Random.Range(0, 11);
		if (nickRand < nickChance)
		{
			nick = 1;
		}
		else
		{
			nick = 0;
		}
		return nick;
	}
}
