/*
 * Sets up each training delivery. chooseLength picks a line index and a length index, either fixed
 * by the tutorial level or drawn at random. It derives a ball speed from TrainSetUp.machineSpeed
 * and a length value from that speed, then raises flags naming which shots suit that line and
 * length. The results live in static fields that the ball and input classes read, so chooseLength
 * must run before a ball is launched.
 */
using UnityEngine;

public class TrainBowlingMachine : MonoBehaviour {

	public static float length;
	public static float line;
	public static bool pullOn;
	public static bool cutOn;
	public static bool defendOnStraight;
	public static bool defendOnCover;
	public static bool straightDriveOn;
	public static bool coverDriveOn;
	public static bool evadeOn;
	public static float ballSpeed;
	public static int lengthIndex;
	public static int lineIndexA;
	public static int lineIndex;

	
	public static int speedIndex;
	
	
	public static float[] speedsArray;

	public static float[] lengthsArray;
	
	
	
	void Start () {
		straightDriveOn = false;
		pullOn = false;
	}
	
	void FixedUpdate () {
	
	}
	
	static public void chooseLength()
	{
		// Tutorial levels fix speed, line and length for a scripted ball; levels outside 0 to 5
		// change nothing here.
		if(TutorialA.TutorialMode)
		{
			if(TutorialA.TutLevel == 0)
			{
				TrainSetUp.machineSpeed = 115.0f;
				lineIndex = 0;
				lengthIndex = 1;
			}
			if(TutorialA.TutLevel == 1)
			{
				TrainSetUp.machineSpeed = 120.0f;
				lineIndex = 1;
				lengthIndex = 1;
			}
			if(TutorialA.TutLevel == 2)
			{
				TrainSetUp.machineSpeed = 120.0f;
				lineIndex = 1;
				lengthIndex = 0;
			}
			if(TutorialA.TutLevel == 3)
			{
				TrainSetUp.machineSpeed = 125.0f;
				lineIndex = 0;
				lengthIndex = 2;
			}
			if(TutorialA.TutLevel == 4)
			{
				TrainSetUp.machineSpeed = 125.0f;
				lineIndex = 0;
				lengthIndex = 2;
			}
			if(TutorialA.TutLevel == 5)
			{
				TrainSetUp.machineSpeed = 125.0f;
				lineIndex = 1;
				lengthIndex = 2;
			}
		}
		
	
		
		// The random draw replaces the indices but not the speed, even in tutorial mode; when
		// neither branch runs, the indices keep their last values.
		if(TrainSetUp.randomEnabled)
		{
			
			lengthIndex = Random.Range(0,3);                    //return values from 0-2
			
			lineIndexA = Random.Range(0,10);          
			
			
			if(lineIndexA>=0&&lineIndexA<=4)                        //return on-side more often
			{
				lineIndex = 0;
			}
			else if(lineIndexA>4&&lineIndexA<=8)                    //off-side
			{
				lineIndex = 1;
			}
			else if(lineIndexA>8&&lineIndexA<=10)                    //wide
			{
				lineIndex = 2;
			}
			
		}
		
		// All three speed entries are equal, so the random index does not change the speed: a
		// machineSpeed of 115 gives (115-55)/3 = 20, and 125 gives about 23.3.
		speedIndex = Random.Range(0,3);            //speed

		speedsArray = GetBallSpeeds();
		ballSpeed = speedsArray[speedIndex];
		
		
		// The length formulas read ballSpeed, so this call must come after ballSpeed is set above.
		lengthsArray = GetBallLengths ();
		
		
		
		
		
		length = lengthsArray[lengthIndex];
		
		float[] lineArray = new float[3];
		
		lineArray[0] = -0.045f;
		lineArray[1] = -0.005f;
		lineArray[2] = 0.03f;
		
		line = lineArray[lineIndex];
		
		
		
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
		else if(lengthIndex ==2)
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
	
	/// <summary>
	/// Returns a new array and also stores it in speedsArray; each entry is (machineSpeed - 55) /
	/// 3.
	/// </summary>
	static public float[] GetBallSpeeds()
	{
		
		speedsArray = new float[3];
		
		speedsArray[0] = (TrainSetUp.machineSpeed-55.0f)/3.0f;
		speedsArray[1] = (TrainSetUp.machineSpeed-55.0f)/3.0f;
		speedsArray[2] = (TrainSetUp.machineSpeed-55.0f)/3.0f;
		
		return speedsArray;
	}
	
	/// <summary>
	/// Each length is a fifth-degree polynomial in the current ballSpeed, one per length index; the
	/// array is also stored in lengthsArray.
	/// </summary>
	static public float[] GetBallLengths()
	{
		lengthsArray = new float[3];
		lengthsArray[0] = (0.00011666667f*Mathf.Pow(ballSpeed,5)-0.01382197f*Mathf.Pow(ballSpeed,4)+0.6536212f*Mathf.Pow(ballSpeed,3)-15.421147f*Mathf.Pow(ballSpeed,2)+181.53769f*Mathf.Pow(ballSpeed,1)-853.08246f);
		lengthsArray[1] = (1.6652185e-6f*Mathf.Pow(ballSpeed,5) - 0.00012687572f*Mathf.Pow(ballSpeed,4) + 0.0034007083f*Mathf.Pow(ballSpeed,3) - 0.035885394f*Mathf.Pow(ballSpeed,2) + 0.10796981f*Mathf.Pow(ballSpeed,1));
		lengthsArray[2] = (-1.3660925e-6f*Mathf.Pow(ballSpeed,5) + 0.00012282429f*Mathf.Pow(ballSpeed,4) - 0.0040850276f*Mathf.Pow(ballSpeed,3) + 0.059051275f*Mathf.Pow(ballSpeed,2) - 0.29603538f*Mathf.Pow(ballSpeed,1));

		
		return lengthsArray;
		
	}

	
}
