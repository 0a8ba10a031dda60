/*
 * Drives one training ball. On creation it has TrainBowlingMachine pick line, length and speed,
 * then pushes itself once on the first physics step and destroys itself three seconds after
 * TrainGameControl.releaseTime. Trigger and collision handlers play sounds, show the batter hit by
 * a length-2 ball that was not evaded, and record stump hits in TrainGameControl.stumpsHit.
 */
using UnityEngine;

public class TrainBall : MonoBehaviour {

	private int launchFlag;
	public Animation batter;
	public AudioSource backNetAudio;
	
	void Start () {
		backNetAudio = GameObject.FindWithTag("AudioBackNet").audio;
		batter = GameObject.FindGameObjectWithTag("Batter").animation;
		TrainBowlingMachine.chooseLength();

		launchFlag = 0;
		TrainGameControl.stumpsHit = false;
	}
	
	void FixedUpdate () 
	{
		if (launchFlag == 0)
		{
			// Applied in the first physics step only; launchFlag stops the push from repeating.
			rigidbody.AddForce(new Vector3(-TrainBowlingMachine.line,TrainBowlingMachine.length,1.0f) * (TrainBowlingMachine.ballSpeed*-1), ForceMode.Impulse);
			launchFlag = 1;
			
		}
		if (Time.time > TrainGameControl.releaseTime+3.0f)
		{
			Destroy(gameObject);
		}


	}

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "BackNet")
		{
			backNetAudio.Play();
		}

		if(other.gameObject.tag == "Batter" && TrainBowlingMachine.lengthIndex == 2 && !TrainBasicTap.evadePlayed)
		{
			batter.animation.Play("HitHead");
			TrainSounds.GotHit();
		}
	}

	void OnCollisionEnter(Collision collision) {

		if (collision.gameObject.tag == "Stumps")
		{
			TrainSounds.StumpHit();
			TrainGameControl.stumpsHit = true;
			
		}
	}

}
