/*
 * Runs the main menu. Start looks up the menu's textures, texts, sound and animated batter by tag,
 * then hides the pressed-state textures. It paints the batsman with the material for CountryID and
 * seeds missing TopScore and ControlType prefs. Update refreshes the difficulty and top-score
 * labels each frame, quits on Escape and reads only the first touch. Touching a button shows its
 * pressed texture and plays the menu sound, and lifting the finger over it loads another scene.
 * The control-type toggle is saved in PlayerPrefs and mirrored in controlTypeInt.
 */
using UnityEngine;

public class MenuMenu : MonoBehaviour {

	public GUITexture playHit;
	public GUITexture playHit2;
	public GUITexture buttonTrain;
	public GUITexture buttonTrainA;
	public GUITexture buttonMissions;
	public GUITexture buttonMissionsA;
	public GUITexture buttonPlayer;
	public GUITexture buttonPlayerA;
	public GUITexture buttonHelp;
	public GUITexture buttonHelpA;
	public GUITexture start;
	public GUITexture startA;
	public GUITexture buttonDifficult;
	public GUITexture buttonDifficultA;
	public GameObject batsman;
	public GUITexture controlsButton;
	/// <summary>
	/// Static copy of the ControlType pref, 0 when the label reads SWIPE and 1 when it reads
	/// BUTTON. It is written together with the pref, both in Start and on each toggle.
	/// </summary>
	public static int controlTypeInt;
	public AudioSource soundMenu;
	public Animation playerScreenBatter;
	public GUIText titleName;
	public GUIText topScore;
	public GUIText controlsButtonText;
	public Material matAus;
	public Material matBan;
	public Material matEng;
	public Material matInd;
	public Material matNZ;
	public Material matPak;
	public Material matSA;
	public Material matSL;
	public Material matWI;

		
		// Use this for initialization
	void Start () 
	{
		// start and startA are never looked up by tag, so they must be assigned in the Inspector
		// before this line runs.
		startA.active = false;
				playHit = GameObject.FindGameObjectWithTag("PlayHit").GetComponent<GUITexture>();
				batsman = GameObject.FindWithTag ("Batsman");
				
				buttonDifficult = GameObject.FindGameObjectWithTag("ButtonDifficult").GetComponent<GUITexture>();
				buttonDifficultA = GameObject.FindGameObjectWithTag("ButtonDifficultA").GetComponent<GUITexture>();
			
				buttonTrain = GameObject.FindGameObjectWithTag("TrainButton").GetComponent<GUITexture>();
				buttonTrainA = GameObject.FindGameObjectWithTag("ButtonTrainA").GetComponent<GUITexture>();
			
				buttonHelp = GameObject.FindGameObjectWithTag("ButtonTutorial").GetComponent<GUITexture>();
				buttonHelpA = GameObject.FindGameObjectWithTag("ButtonTutorialA").GetComponent<GUITexture>();
			
				buttonPlayer = GameObject.FindGameObjectWithTag("ButtonPlayer").GetComponent<GUITexture>();
				buttonPlayerA = GameObject.FindGameObjectWithTag("ButtonPlayerA").GetComponent<GUITexture>();

				buttonMissions = GameObject.FindGameObjectWithTag("ButtonMissions").GetComponent<GUITexture>();
				buttonMissionsA = GameObject.FindGameObjectWithTag("ButtonMissionsA").GetComponent<GUITexture>();
				
				// A clip named Animation1 must exist on the PlayerScreenBatter object, and Loop
				// makes it repeat for as long as the menu is shown.
				playerScreenBatter = GameObject.FindWithTag ("PlayerScreenBatter").animation;
				playerScreenBatter.animation.wrapMode = WrapMode.Loop;
				playerScreenBatter.animation.Play ("Animation1");
				
				soundMenu = GameObject.FindWithTag ("SoundMenu").audio;
				
				// Each button has a second texture shown only while pressed. All start hidden, and
				// a touch that begins on a button re-enables its matching texture.
				buttonPlayerA.active = false;
				buttonHelpA.active = false;
				buttonMissionsA.active = false;
				buttonTrainA.active = false;
				
				titleName = GameObject.FindGameObjectWithTag ("TitleName").GetComponent<GUIText>();
			
				topScore = GameObject.FindGameObjectWithTag ("MenuTopScore").GetComponent<GUIText>();
				controlsButtonText = GameObject.FindGameObjectWithTag ("ControlsButtonText").GetComponent<GUIText>();
				controlsButton = GameObject.FindGameObjectWithTag("ControlsButton").GetComponent<GUITexture>();
			
				matAus = Resources.Load ("Batsman_Aus", typeof(Material)) as Material;
				matBan = Resources.Load ("Batsman_Ban", typeof(Material)) as Material;
				matEng = Resources.Load ("Batsman_Eng", typeof(Material)) as Material;
				matInd = Resources.Load ("Batsman_Ind", typeof(Material)) as Material;
				matNZ = Resources.Load ("Batsman_NZ", typeof(Material)) as Material;
				matPak = Resources.Load ("Batsman_Pak", typeof(Material)) as Material;
				matSA = Resources.Load ("Batsman_SA", typeof(Material)) as Material;
				matSL = Resources.Load ("Batsman_SL", typeof(Material)) as Material;
				matWI = Resources.Load ("Batsman_WI", typeof(Material)) as Material;
		
				// Same CountryID mapping as the match scene uses; IDs outside 0 to 8 leave the
				// batsman with its scene material.
				if (PlayerPrefs.GetInt ("CountryID") == 0) 
				{
						batsman.renderer.material = matAus;
				}
				if (PlayerPrefs.GetInt ("CountryID") == 1) 
				{
						batsman.renderer.material = matBan;
				}
				if (PlayerPrefs.GetInt ("CountryID") == 2) 
				{
						batsman.renderer.material = matEng;
				}
				if (PlayerPrefs.GetInt ("CountryID") == 3) 
				{
						batsman.renderer.material = matInd;
				}
				if (PlayerPrefs.GetInt ("CountryID") == 4) 
				{
						batsman.renderer.material = matNZ;
				}
				if (PlayerPrefs.GetInt ("CountryID") == 5) 
				{
						batsman.renderer.material = matPak;
				}
				if (PlayerPrefs.GetInt ("CountryID") == 6) 
				{
						batsman.renderer.material = matSA;
				}
				if (PlayerPrefs.GetInt ("CountryID") == 7) 
				{
						batsman.renderer.material = matSL;
				}
				if (PlayerPrefs.GetInt ("CountryID") == 8) 
				{
						batsman.renderer.material = matWI;
				}
			
				if (!PlayerPrefs.HasKey ("TopScore")) 
				{
					PlayerPrefs.SetInt ("TopScore", 0);
				}
			
				// Seeding 0 makes the first launch show SWIPE. A stored value other than 0 or 1
				// matches neither branch below, which leaves the label text and controlTypeInt
				// unchanged.
				if (!PlayerPrefs.HasKey ("ControlType")) 
				{
					
							PlayerPrefs.SetInt ("ControlType", 0);
					
				}
				buttonDifficultA.active = false;
				if (PlayerPrefs.GetInt ("ControlType") == 0) 
				{
						controlsButtonText.text = "SWIPE";
						controlTypeInt = 0;
				}
				if (PlayerPrefs.GetInt ("ControlType") == 1) 
				{
						controlsButtonText.text = "BUTTON";
						controlTypeInt = 1;
				}
		}
		
		// Update is called once per frame
		void Update ()
		{
				// Checked every frame, so a change made elsewhere shows at once. Loading stores 1
				// on first use and 2 when the key is later missing, and any other value leaves the
				// label as it was.
				if (PlayerPrefs.GetInt ("Difficulty") == 1) 
				{
						titleName.text = "EASY";
				}
				if (PlayerPrefs.GetInt ("Difficulty") == 2) 
				{
						titleName.text = "REAL";
				}

				// On Android the back button arrives as KeyCode.Escape.
				if (Input.GetKeyDown (KeyCode.Escape)) 
				{
						Application.Quit ();
				}
				
				// Shows the indScore pref, which reads as 0 until some other code writes it.
				topScore.text = "Top Score: "+ PlayerPrefs.GetInt("indScore").ToString();
		
				// Only touches[0] is read. The button checks are separate ifs rather than
				// else-ifs, so a touch over overlapping textures triggers each of them.
				if (Input.touchCount > 0) 
				{
						Touch touch = Input.touches [0];
					
						// This area loads WorldTour as soon as the touch begins. The other buttons
						// wait for TouchPhase.Ended over their own texture, so lifting a finger
						// elsewhere loads nothing.
						if (touch.phase == TouchPhase.Began && playHit.HitTest (touch.position)) 
						{
								Application.LoadLevel ("WorldTour");
								soundMenu.audio.Play();
						}
						if(buttonPlayer.HitTest(touch.position))
						{
							if(touch.phase == TouchPhase.Began)
								{
									buttonPlayerA.active = true;
									soundMenu.audio.Play();
								}
							if(touch.phase == TouchPhase.Ended)
							{
								Application.LoadLevel("MenuPlayer");
							}
						}
					
						if(buttonTrain.HitTest(touch.position))
						{
							if(touch.phase == TouchPhase.Began)
								{
									buttonTrainA.active = true;
									soundMenu.audio.Play();
								}
							if(touch.phase == TouchPhase.Ended)
							{
								// With IAPUnlocked equal to 1, TutorialA.TutorialMode is cleared
								// and TutLevel set to 100 before Training loads. Otherwise this
								// button leads to MenuMissions, just like the Missions button.
								if (PlayerPrefs.GetInt ("IAPUnlocked") == 1) 
								{
										TutorialA.TutorialMode = false;
										TutorialA.TutLevel = 100;
										Application.LoadLevel("Training");
								}
								else
								{
										Application.LoadLevel ("MenuMissions");
								}
							}
						}
						if(buttonMissions.HitTest(touch.position))
						{
							if(touch.phase == TouchPhase.Began)
								{
									buttonMissionsA.active = true;
									soundMenu.audio.Play();
								}
							if(touch.phase == TouchPhase.Ended)
							{
								Application.LoadLevel("MenuMissions");
							}
						}
					
						if(buttonHelp.HitTest(touch.position))
						{
							if(touch.phase == TouchPhase.Began)
								{
									buttonHelpA.active = true;
									soundMenu.audio.Play();
								}
							if(touch.phase == TouchPhase.Ended)
							{
								// TutLevel is set to 0 before TutorialA loads, whereas the Train
								// path sets it to 100.
								TutorialA.TutLevel = 0;
								Application.LoadLevel("TutorialA");
							}
						}
					
						if(buttonDifficult.HitTest(touch.position))
						{
								if(touch.phase == TouchPhase.Began)
								{
									buttonDifficultA.active = true;
									soundMenu.audio.Play();
								}
								if(touch.phase == TouchPhase.Ended)
								{
									// Only this button hides its pressed texture before leaving
									// the scene.
									buttonDifficultA.active = false;
										Application.LoadLevel("Difficulty");
								}
						}
						if(controlsButton.HitTest(touch.position))
						{
						// Toggles on Began, so one tap flips the setting once. The else-if
						// matters: with two plain ifs, a 0 changed to 1 would match the second
						// test in the same pass and flip straight back to 0.
						if(touch.phase == TouchPhase.Began)
								{
								
										if (PlayerPrefs.GetInt ("ControlType") == 0) 
										{
												PlayerPrefs.SetInt ("ControlType", 1);
												controlsButtonText.text = "BUTTON";
						controlTypeInt = 1;
										
										soundMenu.audio.Play();	
										}
								
										else if (PlayerPrefs.GetInt ("ControlType") == 1) 
										{
									
												PlayerPrefs.SetInt ("ControlType", 0);
												controlsButtonText.text = "SWIPE";
						controlTypeInt = 0;
										soundMenu.audio.Play();	
									
										}
								}
						}
						// Same destination as playHit, but it loads on Ended instead of Began.
						if(start.HitTest(touch.position))
						{
						if(touch.phase == TouchPhase.Began)
							{
								soundMenu.audio.Play();
								startA.active = true;
							}
						if(touch.phase == TouchPhase.Ended)
							{
								Application.LoadLevel("WorldTour");
							}
						}
				}
		}

}
