/*
 * Caches the scene's tagged audio sources in static fields during Start. Static methods then play
 * them, so other scripts can trigger sounds without holding a reference. Start must have run
 * before any of these methods is used.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {
	
	public static AudioSource audioCrowdSurprise;
	public static AudioSource audioCrowdAww;
	public static AudioSource audioCrowdApplauseSmall;
	public static AudioSource audioCrowdApplauseMedium;
	public static AudioSource audioCrowdApplauseLarge;
	
	public static AudioSource audioBatPerfectTiming;
	public static AudioSource audioBatGoodTiming;
	public static AudioSource audioBatBadTiming;
	
	public static AudioSource audioBatNick;
	public static AudioSource audioHitHead;
	public static AudioSource audioBowl;
	
	public static AudioSource audioStumps;
	
	void Start () {
		
		audioCrowdSurprise = GameObject.FindWithTag("AudioCrowdSurprise").audio;
		audioCrowdAww = GameObject.FindWithTag("AudioCrowdAww").audio;
		audioCrowdApplauseSmall = GameObject.FindWithTag("AudioApplauseSmall").audio;
		audioCrowdApplauseMedium = GameObject.FindWithTag("AudioApplauseMedium").audio;
		audioCrowdApplauseLarge = GameObject.FindWithTag("AudioApplauseLarge").audio;
		audioBatBadTiming = GameObject.FindWithTag("AudioBatBadTiming").audio;
		audioBatGoodTiming = GameObject.FindWithTag("AudioBatGoodTiming").audio;
		audioBatPerfectTiming = GameObject.FindWithTag("AudioBatPerfectTiming").audio;
			
		audioBatNick = GameObject.FindWithTag("AudioBatNick").audio;
		
		audioHitHead = GameObject.FindWithTag("AudioHelmetHit").audio;
		
		audioBowl = GameObject.FindWithTag("AudioBowl").audio;
		
		audioStumps = GameObject.FindWithTag("AudioStumps").audio;
		
	}
	
	void Update () {
	}
	
	public static void Surprise() {
		audioCrowdSurprise.audio.Play ();	
	}
	
	public static void BowlSound() {
		audioBowl.audio.Play ();	
	}
	
	public static void StumpHit() {
		audioStumps.audio.Play();	
	}
	
	public static void ApplauseSmall() {
		audioCrowdApplauseSmall.audio.Play();	
	}
	
	public static void CrowdAww() {
		audioCrowdAww.audio.Play();	
	}
	
	public static void ApplauseMedium() {
		audioCrowdApplauseMedium.audio.Play();
	}
	
	public static void ApplauseLarge() {
		audioCrowdApplauseLarge.audio.Play();	
	}
	
	/// <summary>
	/// Plays the helmet hit and the crowd surprise together.
	/// </summary>
	public static void GotHit() {
		audioHitHead.audio.Play ();
		audioCrowdSurprise.audio.Play();
	}
	
	/// <summary>
	/// timing 4 plays the perfect sound, 3 or 5 the good one, and 2 the bad one. timing 6 plays the
	/// nick sound when nick is 1 and the bad one otherwise. The defendTiming check is separate, so
	/// one call can start two sounds, for example with timing 4 and defendTiming 2.
	/// </summary>
	public static void BatSound() {
		if (Timing.timing == 4 ) {
			audioBatPerfectTiming.audio.Play ();
		}
		if (Timing.timing == 3 || Timing.timing == 5 ) {
			audioBatGoodTiming.audio.Play ();
		}
		if (Timing.timing == 2 ) {
			audioBatBadTiming.audio.Play ();
		}
		if (Timing.defendTiming == 2 || Timing.defendTiming == 3 ) {
			audioBatBadTiming.audio.Play ();
		}
		if (Timing.timing == 6) {
			if(Timing.nick == 1) {
				audioBatNick.audio.Play();
			}
			else {
				audioBatBadTiming.audio.Play();
			}		
		}
	}
}
