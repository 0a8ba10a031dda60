/*
 * Holds the batting scene's sound effects in static AudioSources, which Start finds by tag, so
 * that other classes can play them through static calls. StumpHit and GotHit play one fixed clip
 * each. BatSound picks the bat clip from the grades that TrainTiming last stored. Start must have
 * run before any call.
 */
using UnityEngine;

public class TrainSounds : MonoBehaviour {
	
	public static AudioSource audioBatPerfectTiming;
	public static AudioSource audioBatGoodTiming;
	public static AudioSource audioBatBadTiming;
	
	public static AudioSource audioBatNick;

	public static AudioSource audioHitHead;
	public static AudioSource audioBowl;
	public static AudioSource audioStumps;
	
	
	// Use this for initialization
	void Start () {
				
		audioBatBadTiming = GameObject.FindWithTag("AudioBatBadTiming").audio;
		audioBatGoodTiming = GameObject.FindWithTag("AudioBatGoodTiming").audio;
		audioBatPerfectTiming = GameObject.FindWithTag("AudioBatPerfectTiming").audio;
		audioBatNick = GameObject.FindWithTag("AudioBatNick").audio;
		audioHitHead = GameObject.FindWithTag("AudioHelmetHit").audio;
		audioBowl = GameObject.FindWithTag("AudioBowl").audio;
		audioStumps = GameObject.FindWithTag("AudioStumps").audio;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public static void StumpHit()
    {
        audioStumps.audio.Play();
    }

    public static void GotHit()
    {
        audioHitHead.audio.Play();
    }

    public static void BatSound()
    {
        // The checks are independent, so timing and defendTiming can each start a clip in one
        // call; timing 0 or 7 with defendTiming outside 2–3 plays nothing.
        if (TrainTiming.timing == 4)
        {
            audioBatPerfectTiming.audio.Play();
        }

        if (TrainTiming.timing == 3 || TrainTiming.timing == 5)
        {
            audioBatGoodTiming.audio.Play();
        }

        if (TrainTiming.timing == 2)
        {
            audioBatBadTiming.audio.Play();
        }

        if (TrainTiming.defendTiming == 2 || TrainTiming.defendTiming == 3)
        {
            audioBatBadTiming.audio.Play();
        }

        if (TrainTiming.timing == 6)
        {
            // nick holds whatever value the most recent CheckNick call left.
            if (TrainTiming.nick == 1)
            {
                audioBatNick.audio.Play();
            }
            else
            {
                audioBatBadTiming.audio.Play();
            }
        }
    }
}
