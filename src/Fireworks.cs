/*
 * Spawns celebration particle effects on request from other scripts through static flags, which
 * Update consumes and clears. A firework picks a random position, particle type and sound, spawns
 * them, then waits a per-type delay in a coroutine that raises fireworksOn again. Once started,
 * the fireworks therefore keep repeating while this scene runs. The four and six effects each drop
 * a row of five spark systems.
 */
using UnityEngine;
using System.Collections;

public class Fireworks : MonoBehaviour
{
    /// <summary>
    /// Static so other scripts can raise them; Update performs one burst and lowers the flag again.
    /// </summary>
    public static bool fourEffectOn;
    public static bool sixEffectOn;
    /// <summary>
    /// Euler(-90, 0, 0) turns local forward (0,0,1) into world up (0,1,0), so each spark system is
    /// rotated to face upward.
    /// </summary>
    private Vector3 rotEffect;

    //Firework temporary variables
    public ParticleSystem fireworksA;
    public ParticleSystem fireworksB;
    public ParticleSystem fireworksC;
    public ParticleSystem sparks;

    /// <summary>
    /// Raising this starts the repeating firework chain described in Update.
    /// </summary>
    public static bool fireworksOn;

    /// <summary>
    /// Filled by ChooseNewFirework and read in the same Update call that spawns them.
    /// </summary>
    public Vector3 chosenLocation;
    public ParticleSystem chosenType;
    public float chosenDelay;
    public AudioSource chosenAudio;

    public Vector3 locationA;
    public Vector3 locationB;
    public Vector3 locationC;

    //Choosing random variables
    public int fwLocInd;
    public int fwTypeInd;
    public int fwSoundInd;
    public int fwDelayInd;
    public int fwAudioInd;

    //Audio for fireworks
    public AudioSource audioFirework1;
    public AudioSource audioFirework2;
    public AudioSource audioFirework3;

	// Use this for initialization
	void Start ()
    {
        rotEffect = new Vector3(-90, 0, 0);

        //Ready to fire first firework
        fireworksOn = false;

        //Choose 3 possible locations for fireworks - temporary
        locationA = new Vector3(-66, 81, 170);
        locationB = new Vector3(-12, 120, 170);
        locationC = new Vector3(20, 81, 170);

        fourEffectOn = false;
        sixEffectOn = false;
}
	
	// Update is called once per frame
	void Update ()
    {
        //if fireworksOn, set up fireworks
        if (fireworksOn == true)
        {
            ChooseNewFirework();

            // Position and type come from the selection just made; the sound copy spawns at the
            // origin.
            Instantiate(chosenType, chosenLocation, Quaternion.identity);
            Instantiate(chosenAudio, Vector3.zero, Quaternion.identity);

            // The coroutine raises fireworksOn after the delay; lowering it on the next line makes
            // the following firework wait until then. For example, type B fires again 1.2 s later.
            StartCoroutine(FWDelay(chosenDelay));

            fireworksOn = false;
        }

        //Four effect
        if (fourEffectOn == true)
        {
            fourEffect();
            fourEffectOn = false;
        }

        //Six effect
        if (sixEffectOn == true)
        {
            sixEffect(); 
            sixEffectOn = false;
        }
    }

    public void fourEffect()
    {
        // Five sparks spaced 20 units apart from x = -40 to 40, all at z = 93.
        Instantiate(sparks, new Vector3(-40f, 0f, 93f), Quaternion.Euler(rotEffect));
        Instantiate(sparks, new Vector3(-20f, 0f, 93f), Quaternion.Euler(rotEffect));
        Instantiate(sparks, new Vector3(0f, 0f, 93f), Quaternion.Euler(rotEffect));
        Instantiate(sparks, new Vector3(20f, 0f, 93f), Quaternion.Euler(rotEffect));
        Instantiate(sparks, new Vector3(40f, 0f, 93f), Quaternion.Euler(rotEffect));
    }

    public void sixEffect()
    {
        Instantiate(sparks, new Vector3(-40f, 0f, 93f), Quaternion.Euler(rotEffect));
        Instantiate(sparks, new Vector3(-20f, 0f, 93f), Quaternion.Euler(rotEffect));
        Instantiate(sparks, new Vector3(0f, 0f, 93f), Quaternion.Euler(rotEffect));
        Instantiate(sparks, new Vector3(20f, 0f, 93f), Quaternion.Euler(rotEffect));
        Instantiate(sparks, new Vector3(40f, 0f, 93f), Quaternion.Euler(rotEffect));
    }

    public void ChooseNewFirework()
    {
        // The integer Random.Range excludes its upper bound, so each index is 0, 1 or 2 and the
        // ">= 2" branches cover the value 2.
        fwLocInd = Random.Range(0, 3);
        fwTypeInd = Random.Range(0, 3);
        fwSoundInd = Random.Range(0, 3);
        fwDelayInd = Random.Range(0, 3);
        fwAudioInd = Random.Range(0, 3);

        if (fwLocInd == 0)
        {
            chosenLocation = locationA;
        }
        else if (fwLocInd == 1)
        {
            chosenLocation = locationB;
        }
        else if (fwLocInd >= 2)
        {
            chosenLocation = locationC;
        }

        if (fwTypeInd == 0)
        {
            chosenType = fireworksA;
        }
        else if (fwTypeInd == 1)
        {
            chosenType = fireworksB;
        }
        else if (fwTypeInd >= 2)
        {
            chosenType = fireworksC;
        }

        // The delay is keyed on the type index, so each particle type has a fixed gap: A 0.8 s, B
        // 1.2 s, C 0.6 s.
        if (fwTypeInd == 0)
        {
            chosenDelay = 0.8f;
        }
        else if (fwTypeInd == 1)
        {
            chosenDelay = 1.2f;
        }
        else if (fwTypeInd >= 2)
        {
            chosenDelay = 0.6f;
        }

        // The sound is chosen independently of the type and the location.
        if (fwAudioInd == 0)
        {
            chosenAudio = audioFirework1;
        }
        else if (fwAudioInd == 1)
        {
            chosenAudio = audioFirework2;
        }
        else if (fwAudioInd >= 2)
        {
            chosenAudio = audioFirework3;
        }
    }

    /// <summary>
    /// Although it is static, the coroutine runs on the instance that calls StartCoroutine, and it
    /// only writes the shared static flag.
    /// </summary>
    public static IEnumerator FWDelay(float Delay)
    {
        yield return new WaitForSeconds(Delay);
        fireworksOn = true;
    }

    
}
