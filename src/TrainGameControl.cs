using UnityEngine;

/// <summary>
/// The bowling machine's delivery loop in the nets: every holdTime seconds it readies the batter
/// for a new ball and releases one from "BallSpawn". TrainBall.Start then picks its line and length.
/// </summary>
public class TrainGameControl : MonoBehaviour
{
	//Ball prefab
	public GameObject ball;

	//Time the current ball was released
	public static float releaseTime;

	//Seconds since the current ball was released
	public static float gameTime;

	//Seconds between deliveries - TrainTiming sets it to 6 or 7 after a shot
	public static int holdTime;

	//1 once a ball has been released
	public static int BowledFlag;

	//Set by TrainBall when the ball hits the stumps
	public static bool stumpsHit;

	void Start ()
	{
		holdTime = 6;
		BowledFlag = 0;
		gameTime = 0.0f;
	}

	void FixedUpdate ()
	{
		gameTime = Time.time - releaseTime;

		//The first ball comes as the nets open, the next ones every holdTime seconds
		if (BowledFlag == 0 || gameTime >= holdTime)
		{
			NextDelivery ();
		}
	}

	/// <summary>
	/// Makes the batter ready for a new ball, as GameControl.NextDelivery does for BasicTap, then
	/// releases it.
	/// </summary>
	void NextDelivery ()
	{
		//Make the batter tappable
		TrainBasicTap.Touchable = 1;

		//Set hit flag to false
		TrainBasicTap.hitFlag = false;

		//Reset Bat Swing flags
		TrainBasicTap.pullPlayed = false;
		TrainBasicTap.straightDrivePlayed = false;
		TrainBasicTap.slogPlayed = false;
		TrainBasicTap.sweepPlayed = false;
		TrainBasicTap.coverDrivePlayed = false;
		TrainBasicTap.defendPlayed = false;
		TrainBasicTap.defendPlayedCover = false;
		TrainBasicTap.evadePlayed = false;
		TrainBasicTap.cutPlayed = false;

		Instantiate (ball, GameObject.Find ("BallSpawn").transform.position, Quaternion.identity);

		releaseTime = Time.time;
		gameTime = 0.0f;
		BowledFlag = 1;
	}
}
