using UnityEngine;

/// <summary>
/// Sets up the bowling machine for the nets. In the tutorial each lesson fixes line, length and
/// speed (TrainBowlingMachine.chooseLength), so random choice is off; in free training the machine
/// picks line and length at random and bowls within the lessons' speed range.
/// </summary>
public class TrainSetUp : MonoBehaviour
{
	//Machine speed in kph, turned into a ball speed by TrainBowlingMachine.GetBallSpeeds
	public static float machineSpeed;

	//Random line and length on or off
	public static bool randomEnabled;

	void Start ()
	{
		if (TutorialA.TutorialMode)
		{
			randomEnabled = false;
		}
		else
		{
			randomEnabled = true;
			machineSpeed = Random.Range (115.0f, 125.0f);
		}
	}
}
