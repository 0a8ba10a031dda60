/*
 * Runs the difficulty menu, where the player picks Easy (1) or Real (2) by touch and the choice is
 * saved under the PlayerPrefs key "Difficulty". Start finds every button texture by tag and hides
 * all highlight textures. It then highlights the saved choice and records that saved value twice:
 * once as the starting value and once as the pending one. Each frame, Update reads only the first
 * touch: the Easy and Real buttons change just the pending value, while Confirm writes it on
 * release. If the value differs from the starting one, Confirm wipes mission progress and scores
 * and loads "MenuPlayer"; otherwise it loads "MenuMain". Quit returns to "MenuMain" without
 * saving.
 */
using UnityEngine;

public class DifficultySetup : MonoBehaviour
{
    /// <summary>
    /// Each button pairs a plain texture, used for hit testing, with an "A" texture that is shown
    /// as its highlighted state; Start overwrites all of these fields from tag lookups.
    /// </summary>
    public GUITexture buttonConfirm;
    public GUITexture buttonConfirmA;
    public GUITexture buttonEasy;
    public GUITexture buttonEasyA;
    public GUITexture buttonReal;
    public GUITexture buttonRealA;
    public GUITexture GUIQuit;
    public GUITexture GUIQuitA;

    public AudioSource soundClick;

    /// <summary>
    /// startDifficultyTemp keeps the value saved when the scene began so Confirm can detect a
    /// change; difficultyTemp is the pick not yet saved.
    /// </summary>
    public int startDifficultyTemp;
    public int difficultyTemp;

	// Use this for initialization
	void Start ()
    {

        //Set GUItextures
        GUIQuit = GameObject.FindGameObjectWithTag("GUIQuit").GetComponent<GUITexture>();
        GUIQuitA = GameObject.FindGameObjectWithTag("GUIQuitA").GetComponent<GUITexture>();
        buttonConfirm = GameObject.FindGameObjectWithTag("ButtonConfirm").GetComponent<GUITexture>();
        buttonConfirmA = GameObject.FindGameObjectWithTag("ButtonConfirmA").GetComponent<GUITexture>();
        buttonEasy = GameObject.FindGameObjectWithTag("ButtonEasy").GetComponent<GUITexture>();
        buttonEasyA = GameObject.FindGameObjectWithTag("ButtonEasyA").GetComponent<GUITexture>();
        buttonReal = GameObject.FindGameObjectWithTag("ButtonHard").GetComponent<GUITexture>();
        buttonRealA = GameObject.FindGameObjectWithTag("ButtonHardA").GetComponent<GUITexture>();

        soundClick = GameObject.FindWithTag("SoundClick").audio;

        //Make buttons inactive
        buttonRealA.active = false;
        // Every highlight starts hidden; if the saved value is neither 1 nor 2 (for example 0,
        // which GetInt returns for a missing key), no difficulty button ends up highlighted.
        buttonEasyA.active = false;
        buttonConfirmA.active = false;
        GUIQuitA.active = false;

        //Highlight real world selected difficulty
        if (PlayerPrefs.GetInt("Difficulty") == 1)
            buttonEasyA.active = true;
        if (PlayerPrefs.GetInt("Difficulty") == 2)
            buttonRealA.active = true;

        // Example: saved value 2 gives 2 and 2; tapping Easy makes difficultyTemp 1, so Confirm
        // sees 2 != 1 and resets progress.
        startDifficultyTemp = PlayerPrefs.GetInt("Difficulty");
        difficultyTemp = PlayerPrefs.GetInt("Difficulty");
	}
	
	// Update is called once per frame
	void Update ()
    {
        //See if any touches have taken place
        if (Input.touchCount > 0)
        {
            // Only the first touch is checked, so a second finger is ignored.
            Touch touch = Input.touches[0];

            //Tap Easy difficulty option
            if (buttonEasy.HitTest(touch.position) == true)
            {
                // Acting only on Began means a held finger toggles the highlight and plays the
                // click once.
                if (touch.phase == TouchPhase.Began)
                {
                    buttonEasyA.active = true;
                    buttonRealA.active = false;
                    // The pick stays pending until Confirm; it is lost if the player leaves
                    // through Quit.
                    difficultyTemp = 1;
                    soundClick.audio.Play();
                }
            }

            //Tap Real option
            if (buttonReal.HitTest(touch.position) == true)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    buttonRealA.active = true;
                    buttonEasyA.active = false;
                    difficultyTemp = 2;
                    soundClick.audio.Play();
                }
            }

            //Tap Confirm
            if (buttonConfirm.HitTest(touch.position) == true)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    // The press only highlights; saving waits for Ended over this same button, so
                    // a release outside it saves nothing.
                    buttonConfirmA.active = true;
                    soundClick.audio.Play();
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    // The value is written before the comparison, so it persists in both branches
                    // below.
                    PlayerPrefs.SetInt("Difficulty", difficultyTemp);

                    //if difficulty level has been changed, reset saved playerprefs and return player to difficulty level
                    if (startDifficultyTemp != difficultyTemp)
                    {
                        // A change of difficulty zeroes all ten mission flags and both scores, so
                        // progress made under one difficulty does not carry over to the other.
                        PlayerPrefs.SetInt("mission1Complete", 0);
                        PlayerPrefs.SetInt("mission2Complete", 0);
                        PlayerPrefs.SetInt("mission3Complete", 0);
                        PlayerPrefs.SetInt("mission4Complete", 0);
                        PlayerPrefs.SetInt("mission5Complete", 0);
                        PlayerPrefs.SetInt("mission6Complete", 0);
                        PlayerPrefs.SetInt("mission7Complete", 0);
                        PlayerPrefs.SetInt("mission8Complete", 0);
                        PlayerPrefs.SetInt("mission9Complete", 0);
                        PlayerPrefs.SetInt("mission10Complete", 0);
                        PlayerPrefs.SetInt("indScore", 0);
                        PlayerPrefs.SetInt("TopScore", 0);
                        Application.LoadLevel("MenuPlayer");
                    }

                    //if difficulty level has not been changed, just go to main menu
                    else if (startDifficultyTemp == difficultyTemp)
                    {
                        // This condition is the exact opposite of the one above, so exactly one
                        // scene load runs after Confirm.
                        Application.LoadLevel("MenuMain");
                    }
                }
            }

            //Tap Quit
            if (GUIQuit.HitTest(touch.position) == true)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    GUIQuitA.active = true;
                    soundClick.audio.Play();
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    Application.LoadLevel("MenuMain");
                    GUIQuitA.active = false;
                }
            }
        }
	}
}
