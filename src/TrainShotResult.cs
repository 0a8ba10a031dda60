/*
 * Drives the scoring banners and the tutorial overlay for a batting scene. Start looks up the GUI
 * elements and the mission sound by tag and hides them. Most are kept in static fields so that the
 * static coroutines can reach them. Each frame, Update shows the skip button and the prompt for
 * TutorialA.TutLevel while tutorial mode is on. A skip touch starts Next, which raises the level
 * and reloads the scene. Once per ball, Update also adds incrementalRuns to the running score.
 * ShowResultDelay and Next need a MonoBehaviour to start them, and they rely on Start having
 * filled the static fields.
 */
using UnityEngine;
using System.Collections;

public class TrainShotResult : MonoBehaviour {
    /// <summary>
    /// Static so ShowResultDelay and Next can use it; it stays null until Start has run in the
    /// loaded scene.
    /// </summary>
    public static GUITexture guiGood;
    public static GUIText guiInstruct;
    public static GUITexture guiInstructBanner;
    public static Animation guiGoodAnim;
    public GUITexture guiSkip;
    public GUITexture guiSkipA;
    public GUIText guiSkipText;
    public static GUITexture guiFour;
    public static Animation guiFourAnim;
    public static GUITexture guiSix;
    public static Animation guiSixAnim;
    public static GUITexture guiOne;
    public static Animation guiOneAnim;
    public static GUITexture guiTwo;
    public static Animation guiTwoAnim;
    public static GUITexture guiThree;
    public static Animation guiThreeAnim;
    public static GUITexture guiOut;
    public static Animation guiOutAnim;
    public static float shotDelay = 0;
    public static int shotResultID = 0;
    public GameObject oneRun;
    /// <summary>
    /// Consumed by Update: while it is true and GameControl.gameTime has reached 6, the ball's runs
    /// are booked once and the flag is cleared.
    /// </summary>
    public static bool resultFlag = false;
    public static int sixHit = 0;
    public static AudioSource missionComplete;
    public int mission3Track;
    /// <summary>
    /// Runs in the current over; it is cleared instead of increased when GameControl.countBalls is
    /// 7, and whenever GameControl.countTotal is 1.
    /// </summary>
    public static int overScore = 0;
    /// <summary>
    /// Runs for the current ball; zeroed in Start and added to both Timing.scoreCurrent and
    /// overScore when the ball is booked.
    /// </summary>
    public static int incrementalRuns = 0;

    // Use this for initialization
    void Start()
    {
        GameControl.holdTime = 6;
        incrementalRuns = 0;
        sixHit = 0;
        // Every tag looked up here must exist in the scene: FindGameObjectWithTag returns null for
        // a missing tag, the member access then throws, and Start stops before the hiding steps
        // below.
        guiSkip = GameObject.FindGameObjectWithTag("GUISkip").guiTexture;
        guiSkipText = GameObject.FindGameObjectWithTag("GUISkipText").guiText;
        missionComplete = GameObject.FindWithTag("AudioMission").audio;
        guiInstruct = GameObject.FindGameObjectWithTag("GUIInstruct").guiText;
        guiInstructBanner = GameObject.FindGameObjectWithTag("GUIInstructBanner").guiTexture;
        guiGood = GameObject.FindGameObjectWithTag("GUIGood").guiTexture;
        guiGoodAnim = GameObject.FindGameObjectWithTag("GUIGood").animation;
        guiOne = GameObject.FindGameObjectWithTag("GUIOne").guiTexture;
        guiOneAnim = GameObject.FindGameObjectWithTag("GUIOne").animation;
        guiTwo = GameObject.FindGameObjectWithTag("GUITwo").guiTexture;
        guiTwoAnim = GameObject.FindGameObjectWithTag("GUITwo").animation;
        guiThree = GameObject.FindGameObjectWithTag("GUIThree").guiTexture;
        guiThreeAnim = GameObject.FindGameObjectWithTag("GUIThree").animation;
        guiFour = GameObject.FindGameObjectWithTag("GUIFour").guiTexture;
        guiFourAnim = GameObject.FindGameObjectWithTag("GUIFour").animation;
        guiSix = GameObject.FindWithTag("GUISix").guiTexture;
        guiSixAnim = GameObject.FindWithTag("GUISix").animation;
        guiOut = GameObject.FindWithTag("GUIOut").guiTexture;
        guiOutAnim = GameObject.FindWithTag("GUIOut").animation;
        oneRun = GameObject.FindWithTag("OneRun");

        // All result banners start hidden; only guiGood is shown again, by ShowResultDelay in
        // tutorial mode.
        guiOne.enabled = false;
        guiTwo.enabled = false;
        guiThree.enabled = false;
        guiFour.enabled = false;
        guiFour.enabled = false;
        guiSix.enabled = false;
        guiOut.enabled = false;
        guiGood.enabled = false;
        // The instruction text and banner stay hidden until Update sees that tutorial mode is
        // on.
        guiInstructBanner.active = false;
        mission3Track = 0;
        guiInstruct.active = false;
        guiSkip.enabled = false;
        // guiSkipA is not looked up by tag, so it must already be assigned on the component before
        // Start runs.
        guiSkipA.active = false;
        guiSkipText.enabled = false;
    }

    /// <summary>
    /// Runs every frame, so the skip button and instruction text are reapplied every frame for as
    /// long as tutorial mode is on, and a touch on the skip button is read once.
    /// </summary>
    void Update()
    {
        if (TutorialA.TutorialMode == true)
        {
            guiSkip.enabled = true;
            guiSkipText.enabled = true;
            // A touch that stays on the button only starts Next in the frame its phase is Began.
            // The first Next to finish reloads the scene, which ends any later one.
            foreach (Touch touch in Input.touches)
            {
                // HitTest compares the touch's screen position with the texture's on-screen
                // rectangle.
                if (guiSkip.enabled == true && guiSkip.HitTest(touch.position))
                {
                    if (touch.phase == TouchPhase.Began)
                    {
                        guiSkipA.active = true;
                        StartCoroutine(Next());
                        missionComplete.audio.Play();
                    }
                }
            }
            guiInstruct.active = true;
            guiInstructBanner.active = true;

            // Only levels 0 to 5 have a prompt; any other level leaves the text as it was.
            if (TutorialA.TutLevel == 0)
            {
                guiInstruct.text = "Play 2 defensive shots \n(tap the screen)";
            }

            if (TutorialA.TutLevel == 1)
            {
                guiInstruct.text = "Leave a ball (swipe down)";
            }

            if (TutorialA.TutLevel == 2)
            {
                guiInstruct.text = "Practice 2 drives (swipe up)";
            }

            if (TutorialA.TutLevel == 3)
            {
                guiInstruct.text = "Practice getting out of the \nway of a bouncer (swipe down)";
            }

            if (TutorialA.TutLevel == 4)
            {
                guiInstruct.text = "Hook 2 bouncers (swipe left)";
            }

            if (TutorialA.TutLevel == 5)
            {
                guiInstruct.text = "Practice an upper cut (swipe right)";
            }
        }
        
        // This check runs every frame, so the tallies are zeroed on each frame for as long as
        // countTotal stays 1.
        if (GameControl.countTotal == 1)
        {
            overScore = 0;
            sixHit = 0;
        }

        // This fires once per ball. resultFlag is cleared at the end, so a later frame does
        // not add incrementalRuns again.
        if (GameControl.gameTime >= 6f && resultFlag == true)
        {
            StartCoroutine(ShowResultDelay(incrementalRuns, 0f));
            Timing.scoreCurrent = Timing.scoreCurrent + incrementalRuns;
            // Example: on the ball where countBalls is 7, its runs still go into
            // Timing.scoreCurrent, but overScore is reset to 0 instead of growing.
            if (GameControl.countBalls == 7)
            {
                overScore = 0;
                sixHit = 0;
            }
            else
            {
                overScore = overScore + incrementalRuns;
            }
            resultFlag = false;
        }
    }

    /// <summary>
    /// After waiting shotDelay seconds, tutorial mode raises goodTutorialShots and shows the good
    /// banner with its "zoom_text" animation and the mission sound; outside tutorial mode it does
    /// nothing after the wait.
    /// </summary>
    public static IEnumerator ShowResultDelay (int shotResultID, float shotDelay)
    {
        yield return new WaitForSeconds(shotDelay);

        if (TutorialA.TutorialMode)
        {
            TrainTiming.goodTutorialShots++;
            guiGood.enabled = true;
            guiGood.animation.Play("zoom_text");
            missionComplete.audio.Play();
        }
    }

    /// <summary>
    /// Waits one second, then advances the tutorial level and reloads the "TutorialA" scene, which
    /// destroys the scene's objects and the coroutines running on them.
    /// </summary>
    public static IEnumerator Next()
    {
        yield return new WaitForSeconds(1.0f);

        TutorialA.TutLevel++;
        Application.LoadLevel("TutorialA");
    }
}
