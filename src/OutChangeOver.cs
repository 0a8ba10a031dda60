/*
 * Runs between wickets. It names the dismissed and incoming batters from the saved wickets count,
 * keeps the best individual score, and plays the camera and batter walk-in animations. It then
 * waits for a tap on a full-screen texture to load Main. It may also show an interstitial, using
 * the same 0-or-1 roll and 30-second rule as the end screen.
 */
using UnityEngine;

public class OutChangeOver : MonoBehaviour {
	
	public int adInt;
	
	string [] batterArray;
	string batterName;
	string batterNameDismissed;
	string bowlerName;
	
	GUIText bowlingTeam;
	GUIText bowler;
	
	public GUIText dismissedBatter;
	public GUIText newBatter;
	
	int cameraAorB;
	
	public static int outState;
	
	public Animation cameraChangeOver;
	public bool outCameraState;
	
	public GUITexture fullScreenTap;
	
	public Animation batterContainer;
	public Animation batter;
	
	public GUIText outBatterName;
	public GUIText outBatterNameText;
	
	public Animation batterOut;
	public Animation batterIn;
	
	public static GUITexture guiOut;
	public static Animation guiOutAnim;
	
	private Vector3 rotOut;
	private Vector3 rotIn;
	
	public GUITexture outBar;
	
	public GUIText textBatterDesc;
	public GUIText textBatterDescA;
	
	private float changeTime;
	private float changeTimeLength;
	
	void Start () {
		
		adInt = Random.Range(0, 2);
		if (PlayerPrefs.GetInt ("IAPUnlocked") == 0) {
			if (adInt == 1 && Time.time >= 30.0f) {
				
				InMobiAndroid.showInterstitial ();
				InMobiAndroid.loadInterstitial ("INMOBI_PLACEMENT_ID");
				
			}
		}
		batterArray = BatterNames.GetBatterNameArray();
		// The array is indexed by wickets lost. With 2 lost, the new batter is entry 2, shown as
		// "3.", and the dismissed one is entry 1. At least one saved wicket is needed for the
		// lower index to be valid.
		batterName = batterArray[PlayerPrefs.GetInt("wicketsLost")];
		batterNameDismissed = batterArray[PlayerPrefs.GetInt("wicketsLost") - 1];
		bowlerName = BowlerNames.GetBowlerName();
		newBatter.text = (PlayerPrefs.GetInt("wicketsLost") + 1) + ". " + batterName;
		dismissedBatter.text = batterNameDismissed + " " + Timing.outMethod +  " for " + GameControl.individualScore + "\nBowler:  " + bowlerName;
		
		cameraAorB = Random.Range(0, 2);
		
		changeTimeLength = Time.time;
		
		guiOut = GameObject.FindWithTag ("GUIOut").guiTexture;
		guiOutAnim = GameObject.FindWithTag ("GUIOut").animation;
		
		rotOut = new Vector3(0, -90, 0);
		rotIn = new Vector3(0, 90, 0);
		
		outState = 0;

		cameraChangeOver = GameObject.FindGameObjectWithTag("Camera").animation;
		outCameraState = true;
			
		// The prefab field is replaced by its instance, so Update hit-tests the copy placed near
		// the middle of the screen.
		fullScreenTap = Instantiate (fullScreenTap, new Vector3 (0.45f, 0.5f, 1), Quaternion.identity)as GUITexture;
		
		// Keeps the highest individual score across innings; the first score is stored whatever
		// its value.
		if (!PlayerPrefs.HasKey ("indScore")) {
			PlayerPrefs.SetInt ("indScore", GameControl.individualScore);
			} else if (GameControl.individualScore > PlayerPrefs.GetInt ("indScore")) {
			PlayerPrefs.SetInt ("indScore", GameControl.individualScore);
		}
		
		guiOut.enabled = false;	
		cameraChangeOver.animation.Play ("Camera_walkin");
		// The container is spawned turned 90 degrees about Y and plays its walk path. The object
		// tagged Batter then loops its WalkIn clip.
		batterIn = Instantiate(batterContainer, new Vector3(0, 0, 0), Quaternion.Euler(rotIn)) as Animation;
		batter = GameObject.FindGameObjectWithTag ("Batter").GetComponent<Animation>();
		batterIn.animation.Play("batter_walkin");
		batter.animation.Play("WalkIn");
		batter.animation.wrapMode = WrapMode.Loop;
	}
	
	void Update () {
		changeTime = Time.time - changeTimeLength;
		
		if (Input.touchCount>0) {
			Touch touch = Input.touches[0];
			// Checks that the instance still exists before hit-testing it. A touch that begins on
			// it loads Main.
			if(fullScreenTap) {
			if (fullScreenTap.HitTest (touch.position) && touch.phase == TouchPhase.Began) {
				Application.LoadLevel ("Main");
			}
			}
		}
	}
}
