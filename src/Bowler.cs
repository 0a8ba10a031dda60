/*
 * Picks each delivery's length, line and speed at random, sets the matching shot flags, and keeps
 * a running aggression score per bowler. chooseLength picks the indices and then fetches speeds
 * and lengths from BowlerSpeeds and BowlerLength, which may rewrite the indices for some
 * oppositions. It then sets the flags from the final indices. The aggression totals feed back into
 * the speed choice through the threshold of 5 in BowlerSpeeds.
 */
using UnityEngine;

public class Bowler : MonoBehaviour {
	
	public static float length;
	public static float line;
	public static bool pullOn;
	public static bool cutOn;
	public static bool defendOnStraight = false;
	public static bool defendOnCover = false;
	public static bool straightDriveOn = false;
	public static bool coverDriveOn = false;
	public static bool evadeOn;
	public static float ballSpeed;
	public static int lengthIndex;
	public static int lineIndexA;
	public static int lineIndex;
	public static int speedIndex;
	public static int[] speedsArray;
	public static float[] lengthsArray;
	public static int bowlerAggressA;
	public static int bowlerAggressB;
	public static int bowlerAggressC;
	public static int bowlerAggressD;
	
	/// <summary>
	/// GetBallSpeeds is called only to fill BowlerSpeeds.speedsArray, and its return value is
	/// discarded.
	/// </summary>
	void Awake () 
	{
		straightDriveOn = false;
		pullOn = false;
		bowlerAggressA = 0;
		bowlerAggressB = 0;
		bowlerAggressC = 0;
		BowlerSpeeds.GetBallSpeeds();
	}

	void FixedUpdate()
	{
	}
	
	////////////////////////////////////////Functions/////////////////////////////////////////////////
	public static void chooseLength()
	{
		
		lengthIndex = Random.Range(0, 3);
		lineIndexA = Random.Range(0, 10);
		speedIndex = Random.Range(0, 3);
		if(lineIndexA >= 0 && lineIndexA <= 4)
		{lineIndex = 0;}
		else if(lineIndexA > 4 && lineIndexA <= 9)
		{lineIndex = 1;}
		else if(lineIndexA > 9 && lineIndexA <= 10)
		{lineIndex = 2;}
		float[] lines = new float[3];
		lines[0] = -0.045f;
		lines[1] = -0.005f;
		lines[2] = 0.025f;
		
		// Speeds come first because GetBallLengths evaluates its curves at the ballSpeed just set;
		// it may also rewrite lengthIndex and lineIndex, which is why length and line are read
		// after it.
		speedsArray = BowlerSpeeds.GetBallSpeeds();
		ballSpeed = speedsArray[speedIndex];
		lengthsArray = BowlerLength.GetBallLengths();
		length = lengthsArray[lengthIndex];
		
		line = lines[lineIndex];
		
		//defend
		if(lengthIndex == 0 || lengthIndex == 1)
		{
			if(lineIndex == 0)
			{
				straightDriveOn = true;
				coverDriveOn = false;
				pullOn = false;
				defendOnStraight = true;
				defendOnCover = false;
				evadeOn = false;
				cutOn = false;
			}
			else if(lineIndex == 1)
			{
				straightDriveOn = false;
				coverDriveOn = true;
				pullOn = false;
				defendOnStraight = false;
				defendOnCover = true;
				evadeOn = false;
				cutOn = false;
			}
			else if(lineIndex == 2)
			{
				straightDriveOn = false;
				coverDriveOn = false;
				pullOn = false;
				defendOnStraight = false;
				defendOnCover = false;
				evadeOn = false;
				cutOn = false;
			}
		}
		
		else if(lengthIndex == 2)
		{
			if(lineIndex == 0)
			{
				straightDriveOn = false;
				coverDriveOn = false;
				pullOn = true;
				defendOnStraight = false;
				defendOnCover = false;
				evadeOn = true;
				cutOn = false;
			}
			else if(lineIndex == 1 || lineIndex == 2)
			{
				straightDriveOn = false;
				coverDriveOn = false;
				pullOn = false;
				defendOnStraight = false;
				defendOnCover = false;
				evadeOn = true;
				cutOn = true;
			}
		}
		
	}
	
	public static void AddAgression(int agressLevel)
	{
		// Only the first active flag, in A, B, C, D order, is credited; with none set the call
		// does nothing. RemoveAgression mirrors this.
		if(GameControl.bowlerActiveA == true)
		{
			bowlerAggressA += agressLevel;
		}
		else if(GameControl.bowlerActiveB == true)
		{
			bowlerAggressB += agressLevel;
		}
		else if(GameControl.bowlerActiveC == true)
		{
			bowlerAggressC += agressLevel;
		}
		else if(GameControl.bowlerActiveD == true)
		{
			bowlerAggressD += agressLevel;
		}
	}
	public static void RemoveAgression(int agressLevel)
	{
		if(GameControl.bowlerActiveA == true)
		{
			bowlerAggressA -= agressLevel;
		}
		else if(GameControl.bowlerActiveB == true)
		{
			bowlerAggressB -= agressLevel;
		}
		else if(GameControl.bowlerActiveC == true)
		{
			bowlerAggressC -= agressLevel;
		}
		else if(GameControl.bowlerActiveD == true)
		{
			bowlerAggressD -= agressLevel;
		}	
	}
}
