/*
 * Turns a tap into a shot. Each physics step records how late the tap came after the ball's
 * release. When TrainBasicTap reports a hit, GetTiming grades the delay into a band. Each played
 * shot that the bowling machine allows then sets a static direction and strength and starts
 * HitBall. HitBall waits for the band's delay, applies an impulse to this object's rigidbody and
 * plays the bat sound. In tutorial mode the same grades decide when TrainShotResult shows praise
 * and moves to the next lesson. The static grade fields are also read by TrainSounds.
 */
using UnityEngine;
using System.Collections;

public class TrainTiming : MonoBehaviour {
		
    /// <summary>
    /// Tap time minus the ball's release time, refreshed every physics step.
    /// </summary>
    public static float delta = 0;
    /// <summary>
    /// Quality factor from GetTiming: 1 for the centre band, 0.75 next to it, 0.5 further out, 0
    /// outside.
    /// </summary>
    public static float multiplier;
    /// <summary>
    /// Shot direction. HitBall reads it only after its delay, so it uses whatever values are set
    /// when the wait ends.
    /// </summary>
    public static float VectorX;
    public static float VectorY;
    public static float VectorZ;
    public static float speedMultiplier;
    /// <summary>
    /// Ball speed relative to 23: speed 23 gives 1, and speed 30 gives about 1.30.
    /// </summary>
    public static float reboundMultiplier;
    /// <summary>
    /// Wait before the impulse, chosen per band by GetTiming; it is 0 in the outer bands.
    /// </summary>
    public static float delay = 0;
    public float signA;
    public int sign;
    public static GUIText GUITiming;
    public static int scoreCurrent = 0;
    public static int timing;
    public static int defendTiming;
    public static int nickChance;
    public static int nickRand;
    public static int nick;
	public Animation cameraPull;
	/// <summary>
	/// Raised by TrainShotResult.ShowResultDelay in tutorial mode; the tutorial checks below
	/// compare it before deciding to advance.
	/// </summary>
	public static int goodTutorialShots = 0;

	// Use this for initialization
	void Start () 
    {
        delta = 0;
        cameraPull = GameObject.FindGameObjectWithTag("Camera").animation;
        sign = 0;
        signA = 0;
	}
	
    void FixedUpdate()
    {
        delta = TrainBasicTap.tapTime - TrainGameControl.releaseTime;
        reboundMultiplier = TrainBowlingMachine.ballSpeed / 23;

        if (TrainBasicTap.hitFlag == true)
        {
            // Cleared first so one tap is handled in only one step.
            TrainBasicTap.hitFlag = false;

            // Must run before the shot branches, which read timing, defendTiming and delay set
            // here.
            float tempTiming = GetTiming();

            if (TrainBasicTap.defendPlayed == true)
            {          
                // Defensive shots use defendTiming and are not scaled by the timing multiplier.
                // The straight and cover variants differ only in their sideways component.
                if (TrainBowlingMachine.defendOnStraight == true && defendTiming >= 2)
                {
                    VectorX = 0.05f;
                    VectorY = -0.1f;
                    VectorZ = 1f;
                    speedMultiplier = 2.0f * reboundMultiplier;
                    StartCoroutine(HitBall());                
                }

                if (TrainBowlingMachine.defendOnCover == true && defendTiming >= 2)
                {
                    VectorX = 0.09f;
                    VectorY = -0.1f;
                    VectorZ = 1f;
                    speedMultiplier = 2.0f * reboundMultiplier;
                    StartCoroutine(HitBall());               
                }
            }

            // Good pulls scale with the timing multiplier too. At speed 23, a centre-band pull
            // gets 3.5 × 1 × 1 = 3.5, and a band 3 pull gets 2.5 × 0.75 × 1 = 1.875.
            if (TrainBasicTap.pullPlayed == true && TrainBowlingMachine.pullOn == true)
            {
                if (timing == 4)
                {
                    VectorX = -1.0f;
                    VectorY = 0.05f;
                    VectorZ = 0.5f;
                    speedMultiplier = 3.5f * tempTiming * reboundMultiplier;
                    StartCoroutine(HitBall());
                }

                if (timing == 3 || timing == 5)
                {
                    VectorX = -1.0f;
                    VectorY = -0.05f;
                    VectorZ = -0.5f;
                    speedMultiplier = 2.5f * tempTiming * reboundMultiplier;
                    StartCoroutine(HitBall());
                }

                // Band 2 only zeroes the direction and starts no HitBall, so the ball keeps its
                // course.
                if (timing == 2)
                {
                    VectorX = 0f;
                    VectorY = 0f;
                    VectorZ = 0f;
                }

                if (timing >= 6)
                {
                    VectorX = 0f;
                    VectorY = 0.1f;
                    VectorZ = 0f;
                    // Late pulls use a fixed strength that ignores ball speed.
                    speedMultiplier = 2;
                    StartCoroutine(HitBall());
                }
            }

            if (TrainBasicTap.cutPlayed == true && TrainBowlingMachine.cutOn == true)
            {
                if (timing == 4)
                {
                    VectorX = 1f;
                    VectorY = 0.3f;
                    VectorZ = -1.5f;
                    speedMultiplier = 1.25f * reboundMultiplier;
                    StartCoroutine(HitBall());
                }

                if (timing == 3 || timing == 5)
                {
                    VectorX = 1f;
                    VectorY = 0.3f;
                    VectorZ = -1.5f;
                    speedMultiplier = 1.0f * reboundMultiplier;
                    StartCoroutine(HitBall());
                    // Only a near-perfect cut adds a run and calls Bowler.AddAgression, not a
                    // perfect one.
                    scoreCurrent++;
                    Bowler.AddAgression(1);
                }

                if (timing == 6)
                {
                    // With chance 9, the roll of 0–10 gives an edge on 0 to 8, which is 9 rolls in
                    // 11.
                    CheckNick(9);
                    if (nick == 1)
                    {
                        VectorX = 0.12f;
                        VectorY = 0f;
                        VectorZ = 0f;
                        speedMultiplier = 2f * reboundMultiplier;
                        StartCoroutine(HitBall());
                    }
                }
            }

            // A sweep moves the ball only in the centre band, and it is gated by the
            // straight-drive flag.
            if (TrainBasicTap.sweepPlayed == true && TrainBowlingMachine.straightDriveOn == true)
            {
                if (timing == 4)
                {
                    VectorX = -1.0f;
                    VectorY = 0.55f;
                    VectorZ = -0.5f;
                    speedMultiplier = 1.50f * tempTiming * reboundMultiplier;
                    StartCoroutine(HitBall());
                }
            }

            if (TrainBasicTap.straightDrivePlayed == true && TrainBowlingMachine.straightDriveOn == true)
            {
                if (timing == 4)
                {
                    // Well-timed drives and slogs set holdTime to 7, while weaker contact on a
                    // cover drive sets it to 6.
                    TrainGameControl.holdTime = 7;
                    VectorX = -0.05f;
                    VectorY = -0.2f;
                    VectorZ = 1f;
                    speedMultiplier = 5.5f * reboundMultiplier;
                    StartCoroutine(HitBall());
                }
                if (timing == 3 || timing == 5)
                {
					TrainGameControl.holdTime = 7;
                    // The int overload of Random.Range excludes the maximum, so sign is -1, 0 or 1:
                    // the ball lifts in two draws of three and dips in one.
                    sign = Random.Range(-1, 2);
                    if (sign == -1 || sign == 0)
                    {
                        signA = 1.0f;
                    }

                    if (sign == 1)
                    {
                        signA = -1.0f;
                    }

                    VectorX = -0.025f;
                    VectorY = (signA) * 0.05f;
                    VectorZ = 1f;
                    speedMultiplier = 3.0f * reboundMultiplier;
                    StartCoroutine(HitBall());
                }
                if (timing == 2)
                {
                    VectorX = -0.02f;
                    VectorY = 0.1f;
                    VectorZ = 1f;
                    speedMultiplier = 1f * reboundMultiplier;
                    StartCoroutine(HitBall());
                }
                if (timing == 6)
                {
                    VectorX = -0.02f;
                    VectorY = 0.1f;
                    VectorZ = 1f;
                    speedMultiplier = 1.5f * reboundMultiplier;
                    StartCoroutine(HitBall());
                }
            }

            // The slog has no bowling-machine gate, so it answers any delivery.
            if (TrainBasicTap.slogPlayed == true)
            {
                if (timing == 4)
                {
                    TrainGameControl.holdTime = 7;
                    VectorX = -0.15f;
                    VectorY = 0.1f;
                    VectorZ = 0.5f;
                    speedMultiplier = 5f * reboundMultiplier;
                    StartCoroutine(HitBall());
                }
                if (timing == 3 || timing == 5)
                {
					TrainGameControl.holdTime = 7;
                    VectorX = -0.1f;
                    VectorY = 0.1f;
                    VectorZ = 0.5f;
                    speedMultiplier = 2.5f * reboundMultiplier;
                    StartCoroutine(HitBall());
                }
                if (timing == 2)
                {
                    VectorX = -0.15f;
                    VectorY = 0.1f;
                    VectorZ = 0.5f;
                    speedMultiplier = 2f * reboundMultiplier;
                    StartCoroutine(HitBall());
                }
                if (timing == 6)
                {
                    VectorX = -0.15f;
                    VectorY = 0.1f;
                    VectorZ = 0.5f;
                    speedMultiplier = 2f * reboundMultiplier;
                    StartCoroutine(HitBall());
                }
            }

            if (TrainBasicTap.coverDrivePlayed == true && TrainBowlingMachine.coverDriveOn == true)
            {
                if (timing == 4)
                {
                    TrainGameControl.holdTime = 7;
                    VectorX = 0.15f;
                    VectorY = -0.2f;
                    VectorZ = 1f;
                    speedMultiplier = 4.5f * reboundMultiplier;
                    StartCoroutine(HitBall());
                }
                if (timing == 3 || timing == 5)
                {
					TrainGameControl.holdTime = 7;
                    VectorX = 0.15f;
                    VectorY = -0.1f;
                    VectorZ = 1f;
                    speedMultiplier = 2.5f * reboundMultiplier;
                    StartCoroutine(HitBall());
                }
                if (timing == 2)
                {
                    TrainGameControl.holdTime = 6;
                    VectorX = 0.1f;
                    VectorY = 0.1f;
                    VectorZ = 1f;
                    speedMultiplier = 2.0f * reboundMultiplier;
                    StartCoroutine(HitBall());
                }
                if (timing == 6)
                {
                    // HitBall starts in both outcomes; an edge sends the ball sideways at a
                    // strength that does not follow ball speed.
                    CheckNick(9);

                    if (nick == 1)
                    {
                        TrainGameControl.holdTime = 6;
                        VectorX = 0.2f;
                        VectorY = 0f;
                        VectorZ = 0f;
                        speedMultiplier = 1f;
                    }
                    else
                    {  
                        TrainGameControl.holdTime = 6;
                        VectorX = 0.05f;
                        VectorY = 0.1f;
                        VectorZ = 1f;
                        speedMultiplier = 2f * reboundMultiplier;
                    }
                    StartCoroutine(HitBall());
                }
            }

            // ShowResultDelay raises the count only after 0.5 s, so the check here sees earlier
            // shots. At level 0, starting from 0, the first good defence shows praise but does not
            // advance, and the second one starts Next.
            if (TutorialA.TutorialMode == true)
            {
                // Any defensive grade from 2 to 7 counts here; band 0 does not.
                if (TutorialA.TutLevel == 0 && defendTiming >= 2 && defendTiming <= 7)
                {
                    StartCoroutine(TrainShotResult.ShowResultDelay(1, 0.5f));
                    if (goodTutorialShots >= 1)
                    {
                        StartCoroutine(TrainShotResult.Next());
                    }
                }

                if (TutorialA.TutLevel == 1)
                {
                    if (defendTiming == 1 || defendTiming == 2 || timing == 1 || timing == 2 || timing == 3 || timing == 4 || timing == 5 || timing == 6)
                    {
                        StartCoroutine(TrainShotResult.ShowResultDelay(1, 0.5f));
                        // The count passes this check whenever it is not negative, so the first
                        // qualifying shot advances the lesson. Levels 3 and 5 work the same way.
                        if (goodTutorialShots >= 0)
                        {
                            StartCoroutine(TrainShotResult.Next());
                        }
                    }
                }

                // The drive and hook lessons accept only bands 3 to 5 and need one earlier counted
                // shot before advancing.
                if (TutorialA.TutLevel == 2 || TutorialA.TutLevel == 4)
                {
                    if (timing == 3 || timing == 4 || timing == 5)
                    {
                        StartCoroutine(TrainShotResult.ShowResultDelay(1, 0.5f));
                        if (goodTutorialShots >= 1)
                        {
                            StartCoroutine(TrainShotResult.Next());
                        }
                    }
                }

                if (TutorialA.TutLevel == 5)
                {
                    if (timing == 2 || timing == 3 || timing == 4 || timing == 5 || timing == 6)
                    {
                        StartCoroutine(TrainShotResult.ShowResultDelay(1, 0.5f));
                        if (goodTutorialShots >= 0)
                        {
                            StartCoroutine(TrainShotResult.Next());
                        }
                    }
                }

                if (TutorialA.TutLevel == 3)
                {
                    if (defendTiming == 1 || defendTiming == 2 || timing == 1 || timing == 2 || timing == 3 || timing == 4 || timing == 5 || timing == 6)
                    {
                        StartCoroutine(TrainShotResult.ShowResultDelay(1, 0.5f));
                        if (goodTutorialShots >= 0)
                        {
                            StartCoroutine(TrainShotResult.Next());
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// tempDelta is tap delay multiplied by ball speed. It is compared with bands that are fractions
    /// of 20. For example, a 0.45 s delay at speed 23 gives about 10.35, which is inside 10 to 11,
    /// so it is graded perfect (timing 4, multiplier 1).
    /// </summary>
    public static float GetTiming()
    {
        float tempDelta = delta * TrainBowlingMachine.ballSpeed;
        float maximum = 20.0f;
        
        if (tempDelta <= (0.4 * maximum))
        {
            multiplier = 0f;
            timing = 0;
            defendTiming = 0;
        }
        
        // The two early bands grade 2 and 3.
        if (tempDelta >= (0.4 * maximum) && tempDelta <= (0.45 * maximum))
        {
            multiplier = 0.5f;
            // Balls faster than 23 get shorter hit delays in every band, so contact happens
            // sooner.
            if (TrainBowlingMachine.ballSpeed > 23.0f)
            {
                delay = .2f;
            }
            else
            {
                delay = 0.3f;
            }
            defendTiming = 2;
            timing = 2;
        }
        
        if (tempDelta >= (0.45 * maximum) && tempDelta <= (0.50 * maximum))
        {
            multiplier = 0.75f;
            if (TrainBowlingMachine.ballSpeed > 23.0f)
            {
                delay = .2f;
            }
            else
            {
                delay = .25f;
            }
            defendTiming = 3;
            timing = 3;
        }
        
        if (tempDelta >= (0.50 * maximum) && tempDelta <= (0.55 * maximum))
        {
            multiplier = 1f;
            if (TrainBowlingMachine.ballSpeed > 23.0f)
            {
                delay = .2f;
            }
            else
            {
                delay = .25f;
            }
            defendTiming = 4;
            timing = 4;
        }
        
        if (tempDelta >= (0.55 * maximum) && tempDelta <= (0.60 * maximum))
        {
            multiplier = 0.75f;            
            if (TrainBowlingMachine.ballSpeed > 23.0f)
            {
                delay = .14f;
            }
            else
            {
                delay = .175f;
            }
            timing = 5;
            defendTiming = 5;
        }
        
        if (tempDelta >= (0.60 * maximum) && tempDelta <= (0.70 * maximum))
        {
            multiplier = 0.5f;            
            if (TrainBowlingMachine.ballSpeed > 23.0f)
            {
                delay = .07f;
            }
            else
            {
                delay = .175f;
            }
            timing = 6;
            defendTiming = 6;
        }
        
        if (tempDelta >= (0.70 * maximum) && tempDelta <= (0.80 * maximum))
        {
            multiplier = 0f;
            delay = 0;
            timing = 7;
            defendTiming = 7;
        }
        
        if (tempDelta >= (0.80 * maximum))
        {
            multiplier = 0f;
            delay = 0;
            timing = 0;
            defendTiming = 0;
        }
        // The marker is updated with the final grade on every graded tap.
        TrainMarker.SetMarker (timing, defendTiming);
        
        return multiplier;
    }

    /// <summary>
    /// The impulse is the direction, with a random sideways jitter of up to 0.05, times ballSpeed ×
    /// speedMultiplier / 2. For a centre-band straight drive at speed 23, that is 23 × 5.5 / 2 =
    /// 63.25 along (-0.05 + jitter, -0.2, 1). The object needs a Rigidbody.
    /// </summary>
    IEnumerator HitBall()
    {
        yield return new WaitForSeconds(delay);
        randX = Random.Range(-0.05f, 0.05f);
        rigidbody.AddForce(new Vector3(VectorX + randX, VectorY, VectorZ) * (TrainBowlingMachine.ballSpeed * speedMultiplier) / 2, ForceMode.Impulse);
        TrainSounds.BatSound();
    }

    /// <summary>
    /// The int overload of Random.Range gives 0 to 10. nick is 1 when the roll is below the chance,
    /// so a chance of 11 or more always edges and 0 never does.
    /// </summary>
    public static int CheckNick(int nickChance)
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

    /// <summary>
    /// Overwritten by every HitBall, just before its impulse.
    /// </summary>
    public static float randX;
}
