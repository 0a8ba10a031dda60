/*
 * Turns a registered tap into a bat stroke on the ball. Each physics step it measures the gap
 * between BasicTap.tapTime and GameControl.releaseTime. When BasicTap.hitFlag is raised, it clears
 * the flag, grades that gap with GetTiming, and checks the BasicTap shot flags against the Bowler
 * flags to pick a direction, a speed factor, runs, aggression changes and any dismissal. The
 * chosen values go into static fields that the HitBall coroutine reads after the grade's delay to
 * push this object's rigidbody. The grade, score, out method and six flag stay in static fields
 * for other classes to read.
 */
using UnityEngine;
using System.Collections;

public class Timing : MonoBehaviour {

	public ParticleSystem burst;
	/// <summary>
	/// Seconds from ball release to the tap, recomputed every physics step; GetTiming scales it by
	/// ball speed before grading.
	/// </summary>
	public static float delta;
	/// <summary>
	/// Quality factor GetTiming returns: 1 for the best grade, 0.75 and 0.5 as the tap drifts from
	/// it, 0 outside the graded window.
	/// </summary>
	public static float multiplier;
	/// <summary>
	/// VectorX, VectorY and VectorZ give the stroke direction; the shot branch sets them and
	/// HitBall reads them only after its wait.
	/// </summary>
	public static float VectorX;
	public static float VectorY;
	public static float VectorZ;
	/// <summary>
	/// Per-shot strength; HitBall multiplies the direction by 22 times this over 2, so the impulse
	/// scale is 11 times this value.
	/// </summary>
	public static float speedMultiplier;
	/// <summary>
	/// Ball speed divided by 23, so a 23-speed ball is struck at the shot's base strength and a
	/// faster one harder.
	/// </summary>
	public static float reboundMultiplier;
	/// <summary>
	/// Seconds HitBall waits before striking; GetTiming sets it per grade, shorter for balls faster
	/// than 23.
	/// </summary>
	public static float delay;
	public Animation cameraOnDrive;
	public static GUIText GUITiming;
	public static int scoreCurrent;
	/// <summary>
	/// Grade from GetTiming: 0 for very early or far too late, 2 to 7 from early to very late, with
	/// 4 the best.
	/// </summary>
	public static int timing;
	/// <summary>
	/// GetTiming gives it the same value as timing; the defend branches test this copy.
	/// </summary>
	public static int defendTiming;
	
	
	public float signA;
	public int sign;

	public static int nickChance;
	public static int nickRand;
	public static int nick;

	public Animation cameraPull;
	/// <summary>
	/// Names the latest dismissal; starts as "bowled" and the out branches change it to a caught
	/// form.
	/// </summary>
	public static string outMethod;
	public static float randX;
	/// <summary>
	/// When a full-strength pull or slog sets it, HitBall spawns the burst effect; only Start
	/// resets it here.
	/// </summary>
	public static bool sixHitLikely;

	void Start () {
		delta = 0.0f;
		GUITiming = GameObject.FindWithTag("GUITiming").guiText;
		// Both camera fields point at the Animation on the same tagged camera object.
		cameraPull = GameObject.FindGameObjectWithTag("Camera").animation;
		cameraOnDrive = GameObject.FindGameObjectWithTag("Camera").animation;
		sign = 0;
		signA = 0.0f;	
		outMethod = "bowled";
		sixHitLikely=false;
	}
	
	void FixedUpdate () 
	{
		// Recomputed every step, so GetTiming grades the gap as it stands when hitFlag is seen.
		delta = BasicTap.tapTime - GameControl.releaseTime;
		reboundMultiplier = ((Bowler.ballSpeed/23.0f));
		
		
		if(BasicTap.hitFlag==true)
		{
			// Clearing the flag first means each tap is graded and answered once, not on every
			// later step.
			BasicTap.hitFlag=false;
			// GetTiming also sets timing, defendTiming and delay, which the branches below and
			// HitBall depend on, so it must run before them.
			float tempTiming = GetTiming();
			
			
			// The shot checks are separate ifs, not an else chain, so each raised shot flag whose
			// condition holds starts its own HitBall.
			if(BasicTap.defendPlayed==true)
			{
				
				// Any graded tap (defendTiming 2 to 7) blocks the ball; a grade of 0 leaves it
				// alone.
				if(Bowler.defendOnStraight==true&&defendTiming>=2)
				{
					VectorX = 0.05f;
					VectorY = -0.1f;
					VectorZ = 1.0f;
					speedMultiplier = 2.0f*reboundMultiplier;
					StartCoroutine(HitBall());
					Bowler.RemoveAgression(1);
				}
				if(Bowler.defendOnCover==true&&defendTiming>=2)
				{
					VectorX = 0.09f;
					VectorY = -0.1f;
					VectorZ = 1.0f;
					speedMultiplier = 2.0f*reboundMultiplier;
					StartCoroutine(HitBall());
					Bowler.RemoveAgression(1);
				}
			}
			if(BasicTap.pullPlayed==true)
			{
				cameraPull.animation.Play("camera_pull");
				if(Bowler.pullOn==true)
				{
					if(timing == 4)
					{
						VectorX = -1.0f;
						VectorY = 0.05f;
						VectorZ = 0.5f;
						
						
						
						// Example: a 23-speed ball gives reboundMultiplier 1, and grade 4 gives
						// tempTiming 1, so speedMultiplier is 3.5 and the impulse scale is
						// 22*3.5/2 = 38.5.
						speedMultiplier = 3.5f*tempTiming*reboundMultiplier;
						StartCoroutine(HitBall());
						scoreCurrent+=6;
						StartCoroutine(ShotResult.ShowResultDelay(6,0.5f));	
						Bowler.AddAgression(3);
						sixHitLikely=true;
						
					}
					// Grades 3 and 5 return a tempTiming of 0.75, so this four is struck at
					// 2.5*0.75 = 1.875 times the rebound factor.
					if(timing == 3 || timing == 5)
					{
						VectorX = -1.0f;
						VectorY = -0.05f;
						VectorZ = -0.5f;
						speedMultiplier = 2.5f*tempTiming*reboundMultiplier;
						StartCoroutine(HitBall());
						scoreCurrent+=4;
						StartCoroutine(ShotResult.ShowResultDelay(4,0.5f));	
						Bowler.AddAgression(2);
						
					}
					// Grade 2 zeroes the direction but starts no HitBall, so the ball gets no push
					// and no runs are added.
					if(timing == 2)
					{
						VectorX = 0.0f;
						VectorY = 0.0f;
						VectorZ = 0.0f;
						
						
					}
					// Grades 6 and 7 give a caught dismissal with a fixed strength that ignores
					// ball speed; grade 0 from a far-too-late tap falls outside this test.
					if(timing>=6)
					{
						VectorX = 0.0f;
						VectorY = 0.1f;
						VectorZ = 0.0f;
						speedMultiplier = 2.0f;
						StartCoroutine(HitBall());
						// Passes 10 to ShotResult, as the other branches that record a dismissal
						// do.
						StartCoroutine(ShotResult.ShowResultDelay(10,1.0f));	
						Mistakes.AddOutMistakes();
						
						outMethod="caught";	
					}
				}
				
				
				
			}
			if(BasicTap.cutPlayed==true)
			{
				cameraPull.animation.Play("camera_pull");
				if(Bowler.cutOn==true)
				{
					if(timing == 4)
					{
						VectorX = 1.0f;
						VectorY = 0.3f;
						VectorZ = -1.5f;
						
						// Cut strength leaves out tempTiming; only reboundMultiplier scales it.
						speedMultiplier = 1.25f*reboundMultiplier;
						StartCoroutine(HitBall());
						scoreCurrent+=2;	
						StartCoroutine(ShotResult.ShowResultDelay(2,0.5f));	
						Bowler.AddAgression(2);
						
						
						
						
					}
					if(timing == 3 || timing == 5)
					{
						VectorX = 1.0f;
						VectorY = 0.3f;
						VectorZ = -1.5f;
						speedMultiplier = (1.0f)*reboundMultiplier;
						StartCoroutine(HitBall());
						scoreCurrent+=1;
						StartCoroutine(ShotResult.ShowResultDelay(1,0.5f));	
						Bowler.AddAgression(1);
						
						
					}
					// A late cut is out only when CheckNick succeeds (9 chances in 11); otherwise
					// nothing is hit and no runs are added.
					if(timing == 6)
					{
						CheckNick(9);
						if(nick ==1)
						{
							
							VectorX = 0.12f;
							VectorY = 0.0f;
							VectorZ = 0.0f;
							
							speedMultiplier = 2.0f*reboundMultiplier;
							StartCoroutine(HitBall());
							StartCoroutine(ShotResult.ShowResultDelay(10,1.0f));		
							Bowler.AddAgression(1);
							
							Mistakes.AddOutMistakes();
							
							outMethod="caught behind";
						}
						
					}
				}
			}
			if(BasicTap.sweepPlayed==true)
			{
				cameraPull.animation.Play("camera_pull");
				// The sweep is gated on Bowler.straightDriveOn, and only a grade-4 tap plays it;
				// its strength uses tempTiming, like the pull.
				if(Bowler.straightDriveOn==true && timing == 4)
				{
					VectorX = -1.0f;
					VectorY = 0.55f;
					VectorZ = -0.5f;
					speedMultiplier = 1.5f*tempTiming*reboundMultiplier;
					StartCoroutine(HitBall());
					scoreCurrent+=6;
					StartCoroutine(ShotResult.ShowResultDelay(6,0.5f));	
					Bowler.AddAgression(3);
					
				}
			}
			if(BasicTap.straightDrivePlayed==true&&Bowler.straightDriveOn==true)
			{
				if(timing == 4)
				{
					// Drive and slog branches also set GameControl.holdTime: 7 for the
					// better-timed strokes, 6 for the weaker cover-drive ones below.
					GameControl.holdTime=7;
					VectorX = -0.05f;
					VectorY = -0.2f;
					VectorZ = 1.0f;
					speedMultiplier = 5.5f*reboundMultiplier;
					StartCoroutine(HitBall());
					Bowler.AddAgression(3);
					
					
				}
				if(timing == 3 || timing == 5)
				{
					GameControl.holdTime=7;
					// Random.Range with ints excludes the top, so sign is -1, 0 or 1: the ball
					// lifts in two draws of three and dips in one.
					sign = Random.Range(-1,2);
					// signA ends as 1 or -1, so VectorY is +0.05 or -0.05.
					if(sign == -1 || sign ==0)
					{
						signA = 1;
					}
					if(sign == 1)
					{
						signA = -1;
					}
					VectorX = -0.025f;
					VectorY = signA*0.05f;
					VectorZ = 1.0f;
					speedMultiplier = 3.0f*reboundMultiplier;
					StartCoroutine(HitBall());
					Bowler.AddAgression(1);
					
				}
				// Grades 2 and 6 still hit the ball with a slight lift and low strength, but add
				// no aggression.
				if(timing ==2)
				{
					VectorX = -0.02f;
					VectorY = 0.1f;
					VectorZ = 1.0f;
					speedMultiplier = 1.0f*reboundMultiplier;
					StartCoroutine(HitBall());
				}
				if(timing ==6)
				{
					VectorX = -0.02f;
					VectorY = 0.1f;
					VectorZ = 1.0f;
					speedMultiplier = 1.5f*reboundMultiplier;
					StartCoroutine(HitBall());
				}
				
			}
			// Unlike the other attacking shots, the slog needs no Bowler flag.
			if(BasicTap.slogPlayed==true)
			{
				if(timing == 4)
				{
					GameControl.holdTime=7;
					VectorX = -0.15f;
					VectorY = 0.1f;
					VectorZ = 0.5f;
					speedMultiplier = 5.0f*reboundMultiplier;
					StartCoroutine(HitBall());
					Bowler.AddAgression(3);
					sixHitLikely=true;
					
					
				}
				if(timing == 3 || timing == 5)
				{
					GameControl.holdTime=7;
					VectorX = -0.1f;
					VectorY = 0.1f;
					VectorZ = 0.5f;
					speedMultiplier = 2.5f*reboundMultiplier;
					StartCoroutine(HitBall());
					Bowler.AddAgression(1);
					
				}
				if(timing ==2)
				{
					VectorX = -0.15f;
					VectorY = 0.1f;
					VectorZ = 0.5f;
					speedMultiplier = 2.0f*reboundMultiplier;
					StartCoroutine(HitBall());
				}
				if(timing ==6)
				{
					VectorX = -0.15f;
					VectorY = 0.1f;
					VectorZ = 0.5f;
					speedMultiplier = 2.0f*reboundMultiplier;
					StartCoroutine(HitBall());
				}
			}
			if(BasicTap.coverDrivePlayed==true&&Bowler.coverDriveOn==true)
			{
				if(timing == 4)
				{
					GameControl.holdTime=7;
					VectorX = 0.15f;
					VectorY = -0.2f;
					VectorZ = 1.0f;
					speedMultiplier = 4.5f*reboundMultiplier;
					StartCoroutine(HitBall());
					Bowler.AddAgression(2);
				}
				if(timing == 3 || timing == 5)
				{
					GameControl.holdTime=7;
					VectorX = 0.15f;
					VectorY = -0.1f;
					VectorZ = 1.0f;
					speedMultiplier = 2.5f*reboundMultiplier;
					StartCoroutine(HitBall());
					Bowler.AddAgression(1);
				}
				if(timing == 2)
				{
					GameControl.holdTime=6;
					VectorX = 0.1f;
					VectorY = 0.1f;
					VectorZ = 1.0f;
					speedMultiplier = 2.0f*reboundMultiplier;
					StartCoroutine(HitBall());
				}
				// On a nick the ball goes sideways with a fixed factor of 1 and counts as out;
				// without one it is a soft drive scaled by ball speed. HitBall runs in both cases.
				if(timing == 6)
				{
					CheckNick(9);
					if(nick ==1)
					{
						GameControl.holdTime=6;
						VectorX = 0.2f;
						VectorY = 0.0f;
						VectorZ = 0.0f;
						
						speedMultiplier = 1.0f;
						StartCoroutine(ShotResult.ShowResultDelay(10,0.5f));		
						
						Mistakes.AddOutMistakes();
						
						outMethod="caught behind";
						
					}
					else
					{
						GameControl.holdTime=6;
						VectorX = 0.05f;
						VectorY = 0.1f;
						VectorZ = 1.0f;
						speedMultiplier = 2.0f*reboundMultiplier;
					}
					
					StartCoroutine(HitBall());
				}
				// A very late cover drive only plays the crowd sound; the ball is not struck.
				if(timing == 7)
				{
					Sounds.CrowdAww();
				}
				
				
				
			}
			
			
		}
	}
	
	
	/// <summary>
	/// tempDelta is the gap times ball speed, and the bands are fractions of 20: up to 8 very
	/// early, 8-9 early, 9-10 early good, 10-11 excellent, 11-12 good late, 12-14 late, 14-16 very
	/// late. Example: a gap of 0.45 s at speed 23 gives 10.35, so Excellent, multiplier 1, timing 4
	/// and delay 0.2.
	/// </summary>
	public static float GetTiming ()                                          //determine hit timing
	{
		
		float tempDelta = (delta)*Bowler.ballSpeed;
		float maximum = 20.0f;
		
		if(tempDelta <= 0.4*maximum)
		{
			multiplier =  0.00f;
			GUITiming.text = "Very Early";
			timing = 0;
			defendTiming = 0;
			
		}
		// Bounds are inclusive on both sides and the ifs run in order, so a value exactly on a
		// boundary takes the later band: 8 becomes Early, not Very Early.
		if (tempDelta >= 0.4*maximum && tempDelta <= 0.45*maximum)
		{
			multiplier =  0.50f;
			GUITiming.text = "Early";
			// A ball faster than 23 gets a shorter wait before the strike.
			if(Bowler.ballSpeed>23)
			{
				delay = 0.20f;
			}
			else
			{
				delay = 0.30f;
			}
			defendTiming = 2;
			timing = 2;

			
		}
		if (tempDelta >= 0.45*maximum && tempDelta <= 0.50*maximum)
		{
			multiplier =  0.75f ;
			GUITiming.text = "Early Good";
			if(Bowler.ballSpeed>23)
			{
				delay = 0.2f;
			}
			else
			{
				delay = 0.25f;
			}
			defendTiming = 3;
			timing = 3;
			
		}
		if (tempDelta >= 0.50*maximum && tempDelta <= 0.55*maximum)
		{
			multiplier =  1.00f;
			GUITiming.text = "Excellent";
			if(Bowler.ballSpeed>23)
			{
				delay = 0.2f;
			}
			else
			{
				delay = 0.2f;
			}
			timing = 4;
			defendTiming = 4;
		}
		
		
		if (tempDelta >= 0.55*maximum && tempDelta <= 0.6*maximum)
		{
			multiplier =  0.75f ;
			GUITiming.text = "Good Late";
			if(Bowler.ballSpeed>23)
			{
				delay = 0.14f;
			}
			else
			{
				delay = 0.175f;
			}
			timing = 5;
			defendTiming = 5;
			
		}
		if (tempDelta >= 0.6*maximum && tempDelta <= 0.7*maximum)
		{
			multiplier =  0.5f;
			GUITiming.text = "Late";
			
			if(Bowler.ballSpeed>23)
			{
				delay = 0.07f;
			}
			else
			{
				delay = 0.175f;
			}
			timing = 6;
			defendTiming = 6;
			
		}
		if (tempDelta >= 0.7*maximum && tempDelta <= 0.8*maximum)
		{
			multiplier =  0.0f;
			GUITiming.text = "Very Late";
			delay = 0.0f;
			
			timing = 7;
			defendTiming = 7;
		}
		// Past 0.8*maximum the label stays "Very Late", and timing drops back to 0, the same as
		// very early.
		if(tempDelta >= 0.8*maximum)
		{
			multiplier =  0.0f;
			GUITiming.text = "Very Late";
			delay = 0.0f;
			timing = 0;
			defendTiming = 0;
		}
		
		// Returns the multiplier of the last band that matched; the grade, label and delay are
		// left in the static fields.
		return multiplier;
		
		
		
	}
	
	/// <summary>
	/// Waits delay seconds, then reads the static direction and speed factor as they stand at that
	/// moment.
	/// </summary>
	IEnumerator HitBall () {
		yield return new WaitForSeconds(delay);
		
		
		// Adds up to 0.05 either way to the sideways component, so repeated strokes do not land
		// identically.
		randX = Random.Range (-0.05f,0.05f);
		
		
		// Pushes the Rigidbody on this component's own object, so the component must sit on an
		// object that has one.
		rigidbody.AddForce(new Vector3(VectorX+randX,VectorY,VectorZ) * (22.0f*speedMultiplier/2) , ForceMode.Impulse);
		
		
		
		

		
		Sounds.BatSound();
		if(sixHitLikely ==true)
		{
			Instantiate(burst, transform.position, Quaternion.identity);
		}
		
		// Reads the shot flag and grade again after the wait; the camera follows only a straight
		// drive graded 4 or 5.
		if(BasicTap.straightDrivePlayed==true)
		{
			if(timing == 4 || timing ==5)
			{
				cameraOnDrive.animation.Play("camera_ondrive");
			}
		}
		
	}
	/// <summary>
	/// Random.Range with ints excludes 11, so nickRand runs from 0 to 10, and a nickChance of 9
	/// gives a nick in 9 draws of 11. The parameter, not the static field of the same name, is
	/// compared; the result is stored in nick and returned.
	/// </summary>
	static public int CheckNick(int nickChance)
	{
		
		
		nickRand = Random.Range(0,11);
		
		if(nickRand < nickChance)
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
