/*
 * Runs the team selection screen. Up and Down cycle a country index from 0 to 8, and every frame
 * Update redraws the flag, batsman material and name for that index. Indices 3, 4, 5 and 7 are
 * always available. Indices 0, 1, 2, 6 and 8 need a saved IAPUnlocked value of 1; otherwise they
 * show a padlock and a placeholder material and disable Back and Play. The index is saved under
 * CountryID on every change. Play loads the tutorial before FirstUse exists and the world tour
 * afterwards. The A textures are overlays, and disableAButtonsOnce with RstButton clears them once
 * after each change.
 */
using UnityEngine;

public class MenuPlayerSelect : MonoBehaviour
{
	
	/// <summary>
	/// Object whose renderer material Update swaps to match the selected country.
	/// </summary>
	public GameObject batsman;
	public GUIText countryName;
	public GUITexture buttonPlay;
	/// <summary>
	/// Each A texture is an overlay drawn over its button. Touches turn them on, and a locked
	/// selection turns on the Play and Back overlays.
	/// </summary>
	public GUITexture buttonPlayA;
	public GUITexture buttonBack;
	public GUITexture buttonBackA;
	public GUITexture buttonChooseNew;
	public GUITexture buttonChooseNewA;
	public GUITexture buttonUp;
	public GUITexture buttonUpA;
	public GUITexture buttonDown;
	public GUITexture buttonDownA;
	/// <summary>
	/// Shown only while a locked country is selected.
	/// </summary>
	public GUITexture padlock;
	
	public Animation playerScreenBatter;
	
	/// <summary>
	/// Selected country, as the Update branches map it: 0 AUS, 1 BAN, 2 ENG, 3 IND, 4 NZ, 5 PAK, 6
	/// SA, 7 SL, 8 WI. A value outside 0-8 matches no branch and leaves the screen as it was.
	/// </summary>
	public int CountryID;
	public int country3Avail;
	/// <summary>
	/// False while a locked country is shown. It gates Back and Play but not Up and Down, so the
	/// player can still move off a locked entry.
	/// </summary>
	public bool buttonsEnabled;
	/// <summary>
	/// Set once disableAButtonsOnce has cleared the overlays. Each Up or Down release resets it, so
	/// the next available country clears them again.
	/// </summary>
	public bool RstButton;
	
	public GUITexture flagAus;
	public GUITexture flagBan;
	public GUITexture flagEng;
	public GUITexture flagInd;
	public GUITexture flagNZ;
	public GUITexture flagPak;
	public GUITexture flagSA;
	public GUITexture flagSL;
	public GUITexture flagWI;
	
	public AudioSource soundMenu;
	public AudioSource soundClick;
	
	/// <summary>
	/// Loaded from a Resources folder in Start. matNull is the material shown for locked countries.
	/// </summary>
	public Material matAus;
	public Material matBan;
	public Material matEng;
	public Material matInd;
	public Material matNZ;
	public Material matPak;
	public Material matSA;
	public Material matSL;
	public Material matWI;
	public Material matNull;
	
	void Start() {
		buttonPlay = GameObject.FindGameObjectWithTag("ButtonPlay").GetComponent<GUITexture>();
		buttonPlayA = GameObject.FindGameObjectWithTag("ButtonPlayA").GetComponent<GUITexture>();
		buttonBack = GameObject.FindGameObjectWithTag("ButtonBack").GetComponent<GUITexture>();
		buttonBackA = GameObject.FindGameObjectWithTag("GUIBackA").GetComponent<GUITexture>();
		buttonUp = GameObject.FindGameObjectWithTag("ButtonUp").GetComponent<GUITexture>();
		buttonUpA = GameObject.FindGameObjectWithTag("GUIUpA").GetComponent<GUITexture>();
		buttonDown = GameObject.FindGameObjectWithTag("ButtonDown").GetComponent<GUITexture>();
		buttonDownA = GameObject.FindGameObjectWithTag("GUIDownA").GetComponent<GUITexture>();
		
		padlock = GameObject.FindGameObjectWithTag("PadlockSetup").GetComponent<GUITexture>();
		
		soundMenu = GameObject.FindWithTag("SoundMenu").audio;
		soundClick = GameObject.FindWithTag("SoundClick").audio;
		
		flagAus = GameObject.FindGameObjectWithTag("FlagAus").GetComponent<GUITexture>();
		flagBan = GameObject.FindGameObjectWithTag("FlagBan").GetComponent<GUITexture>();
		flagEng = GameObject.FindGameObjectWithTag("FlagEng").GetComponent<GUITexture>();
		flagInd = GameObject.FindGameObjectWithTag("FlagInd").GetComponent<GUITexture>();
		flagNZ = GameObject.FindGameObjectWithTag("FlagNZ").GetComponent<GUITexture>();
		flagPak = GameObject.FindGameObjectWithTag("FlagPak").GetComponent<GUITexture>();
		flagSA = GameObject.FindGameObjectWithTag("FlagSA").GetComponent<GUITexture>();
		flagSL = GameObject.FindGameObjectWithTag("FlagSL").GetComponent<GUITexture>();
		flagWI = GameObject.FindGameObjectWithTag("FlagWI").GetComponent<GUITexture>();
		
		// Loops Animation1 on the tagged object for as long as this screen is open.
		playerScreenBatter = GameObject.FindWithTag("PlayerScreenBatter").animation;
		playerScreenBatter.animation.wrapMode = WrapMode.Loop;
		playerScreenBatter.animation.Play("Animation1");
		
		batsman = GameObject.FindWithTag("Batsman");
		padlock.active = false;
		
		// Resources.Load returns null when no asset has that name, and the as-cast also yields
		// null for an asset of another type.
		matAus = Resources.Load("Batsman_Aus",typeof(Material)) as Material;
        matBan = Resources.Load("Batsman_Ban",typeof(Material)) as Material;
        matEng = Resources.Load("Batsman_Eng",typeof(Material)) as Material;
        matInd = Resources.Load("Batsman_Ind",typeof(Material)) as Material;
        matNZ = Resources.Load("Batsman_NZ",typeof(Material)) as Material;
        matPak = Resources.Load("Batsman_Pak",typeof(Material)) as Material;
        matSA = Resources.Load("Batsman_SA",typeof(Material)) as Material;
        matSL = Resources.Load("Batsman_SL",typeof(Material)) as Material;
        matWI = Resources.Load("Batsman_WI",typeof(Material)) as Material;
        matNull = Resources.Load("Batsman_Null",typeof(Material)) as Material;
		
		buttonsEnabled = true;
		
		// On first run the key is absent, so India (3) is stored and selected. The else-if repeats
		// the negated test, so it always passes when reached.
		if(PlayerPrefs.HasKey("CountryID")) {
			CountryID = PlayerPrefs.GetInt("CountryID");
		}
		else
		if(!PlayerPrefs.HasKey("CountryID")) {
			PlayerPrefs.SetInt("CountryID",3);
			CountryID = 3;
		}
		
		// All overlays start off and RstButton starts false, so the first available country seen
		// does not clear anything.
		buttonPlayA.active = false;
		buttonBackA.active = false;
		
		buttonUpA.active = false;
		buttonDownA.active = false;
		RstButton = false;
		
		PlayerPrefs.SetInt("CountryID", CountryID);
	}
	
	void Update() {
		Debug.Log(CountryID);
		
		// AUS
		if(CountryID == 0) {
			flagAus.active = true;
			flagBan.active = false;
			flagEng.active = false;
			flagInd.active = false;
			flagNZ.active = false;
			flagPak.active = false;
			flagSA.active = false;
			flagSL.active = false;
			flagWI.active = false;
			// The unlock is checked every frame, so an unlock saved elsewhere takes effect on the
			// next frame.
			if(PlayerPrefs.GetInt("IAPUnlocked") == 1) {
				batsman.renderer.material = matAus;
				padlock.active = false;
				buttonsEnabled = true;
				countryName.text = "Australia";
				disableAButtonsOnce();
			}
			else {
				batsman.renderer.material = matNull;
				padlock.active = true;
				countryName.text = "LOCKED";
				buttonsEnabled = false;
				buttonPlayA.active = true;
				buttonBackA.active = true;
			}
		}
		// BAN
		if(CountryID == 1) {
			flagAus.active = false;
			flagBan.active = true;
			flagEng.active = false;
			flagInd.active = false;
			flagNZ.active = false;
			flagPak.active = false;
			flagSA.active = false;
			flagSL.active = false;
			flagWI.active = false;
			if(PlayerPrefs.GetInt("IAPUnlocked") == 1) {
				batsman.renderer.material = matBan;
				padlock.active = false;
				buttonsEnabled = true;
				countryName.text = "Bangladesh";
				disableAButtonsOnce();
			}
			else {
				batsman.renderer.material = matNull;
				padlock.active = true;
				countryName.text = "LOCKED";
				buttonsEnabled = false;
				buttonPlayA.active = true;
				buttonBackA.active = true;
			}
		}
		// ENG
		if(CountryID == 2) {
			flagAus.active = false;
			flagBan.active = false;
			flagEng.active = true;
			flagInd.active = false;
			flagNZ.active = false;
			flagPak.active = false;
			flagSA.active = false;
			flagSL.active = false;
			flagWI.active = false;
			if(PlayerPrefs.GetInt("IAPUnlocked") == 1) {
				batsman.renderer.material = matEng;
				padlock.active = false;
				buttonsEnabled = true;
				countryName.text = "England";
				disableAButtonsOnce();
			}
			else {
				batsman.renderer.material = matNull;
				padlock.active = true;
				countryName.text = "LOCKED";
				buttonsEnabled = false;
				buttonPlayA.active = true;
				buttonBackA.active = true;
			}
		}
		// IND
		if(CountryID == 3) {
			flagAus.active = false;
			flagBan.active = false;
			flagEng.active = false;
			flagInd.active = true;
			flagNZ.active = false;
			flagPak.active = false;
			flagSA.active = false;
			flagSL.active = false;
			flagWI.active = false;
			// No unlock check here: India, New Zealand, Pakistan and Sri Lanka are available
			// without IAPUnlocked.
			batsman.renderer.material = matInd;
			padlock.active = false;
			buttonsEnabled = true;
			countryName.text = "India";
			disableAButtonsOnce();
		}
		// NZ
		if(CountryID == 4) {
			flagAus.active = false;
			flagBan.active = false;
			flagEng.active = false;
			flagInd.active = false;
			flagNZ.active = true;
			flagPak.active = false;
			flagSA.active = false;
			flagSL.active = false;
			flagWI.active = false;
			batsman.renderer.material = matNZ;
			padlock.active = false;
			buttonsEnabled = true;
			countryName.text = "New Zealand";
			disableAButtonsOnce();
		}
		// PAK
		if(CountryID == 5) {
			flagAus.active = false;
			flagBan.active = false;
			flagEng.active = false;
			flagInd.active = false;
			flagNZ.active = false;
			flagPak.active = true;
			flagSA.active = false;
			flagSL.active = false;
			flagWI.active = false;
			batsman.renderer.material = matPak;
			padlock.active = false;
			buttonsEnabled = true;
			countryName.text = "Pakistan";
			disableAButtonsOnce();
		}
		// SA
		if(CountryID == 6) {
			flagAus.active = false;
			flagBan.active = false;
			flagEng.active = false;
			flagInd.active = false;
			flagNZ.active = false;
			flagPak.active = false;
			flagSA.active = true;
			flagSL.active = false;
			flagWI.active = false;
			if(PlayerPrefs.GetInt("IAPUnlocked") == 1) {
				batsman.renderer.material = matSA;
				padlock.active = false;
				buttonsEnabled = true;
				countryName.text = "South Africa";
				disableAButtonsOnce();
			}
			else {
				batsman.renderer.material = matNull;
				padlock.active = true;
				countryName.text = "LOCKED";
				buttonsEnabled = false;
				buttonPlayA.active = true;
				buttonBackA.active = true;
			}
		}
		// SL
		if(CountryID == 7) {
			flagAus.active = false;
			flagBan.active = false;
			flagEng.active = false;
			flagInd.active = false;
			flagNZ.active = false;
			flagPak.active = false;
			flagSA.active = false;
			flagSL.active = true;
			flagWI.active = false;
			batsman.renderer.material = matSL;
			padlock.active = false;
			buttonsEnabled = true;
			countryName.text = "Sri Lanka";
			disableAButtonsOnce();
		}
		// WI
		if(CountryID == 8) {
			flagAus.active = false;
			flagBan.active = false;
			flagEng.active = false;
			flagInd.active = false;
			flagNZ.active = false;
			flagPak.active = false;
			flagSA.active = false;
			flagSL.active = false;
			flagWI.active = true;
			if(PlayerPrefs.GetInt("IAPUnlocked") == 1) {
				batsman.renderer.material = matWI;
				padlock.active = false;
				buttonsEnabled = true;
				countryName.text = "West Indies";
				disableAButtonsOnce();
			}
			else {
				batsman.renderer.material = matNull;
				padlock.active = true;
				countryName.text = "LOCKED";
				buttonsEnabled = false;
				buttonPlayA.active = true;
				buttonBackA.active = true;
			}
		}

		
		
		
		// Touch handling runs after the redraw, so a change made here shows on the next frame.
		if (Input.touchCount > 0) {
			Touch myTouch = Input.touches[0];
			
			
			if(buttonUp.HitTest(myTouch.position)) {
				if(myTouch.phase == TouchPhase.Began) {
					buttonUpA.active = true;
					soundClick.audio.Play();
				}
				if(myTouch.phase == TouchPhase.Ended) {
					buttonUpA.active = false;
					// Wraps past the end. For example, Up from West Indies (8) gives 9, which
					// resets to 0, Australia.
					CountryID = CountryID+1;
					if(CountryID == 9) {
						CountryID = 0;
					}
					// Clearing RstButton lets disableAButtonsOnce clear the overlays again after
					// this change.
					RstButton = false;
					// The choice is saved at once, so it persists even if the screen is left
					// without pressing Play.
					PlayerPrefs.SetInt("CountryID", CountryID);
				}
			}
			if(buttonDown.HitTest(myTouch.position)) {
				if(myTouch.phase == TouchPhase.Began) {
					buttonDownA.active = true;
					soundClick.audio.Play();
				}
				if(myTouch.phase == TouchPhase.Ended) {
					buttonDownA.active = false;
					// Wraps below the start: Down from Australia (0) gives -1, which becomes 8,
					// West Indies.
					CountryID = CountryID-1;
					if(CountryID == -1) {
						CountryID = 8;
					}
					RstButton = false;
					PlayerPrefs.SetInt("CountryID", CountryID);
				}
			}


			// pressing Back	
			if(buttonsEnabled)
			if(buttonBack.HitTest(myTouch.position)) {
				if(myTouch.phase == TouchPhase.Began) {
					buttonBackA.active = true;
					soundMenu.audio.Play();
				}
				if(myTouch.phase == TouchPhase.Ended) {
					// Without the FirstUse key Back plays its sound but does not leave the screen.
					if(PlayerPrefs.HasKey("FirstUse"))
					Application.LoadLevel("MenuMain");
				}
			}
			// Until FirstUse exists, the Back overlay is turned on whenever a touch is down,
			// whether or not it hits Back.
			if(!PlayerPrefs.HasKey("FirstUse")) {
				buttonBackA.active = true;
			}
				
			// pressing Play	
			if(buttonsEnabled)
			if(buttonPlay.HitTest(myTouch.position)) {
				if(myTouch.phase == TouchPhase.Began) {
					buttonPlayA.active = true;
					soundMenu.audio.Play();
				}
				if(myTouch.phase == TouchPhase.Ended) {
					// Before FirstUse exists, Play goes to TutorialA; afterwards it goes to
					// WorldTour. This class only reads that key.
					if(!PlayerPrefs.HasKey("FirstUse")) {
						Application.LoadLevel("TutorialA");
					}
					else {
						Application.LoadLevel("WorldTour");
					}
				}
			}

		}
		
	}
	
	/// <summary>
	/// Turns off the Play and Back overlays only when both are on and RstButton is false, then sets
	/// RstButton. It therefore acts once per Up or Down change. Overlays turned on later stay on
	/// until the next change, such as a Play press on an available country.
	/// </summary>
	void disableAButtonsOnce() {
		if((buttonPlayA.active==true) && (buttonBackA.active==true) && !RstButton) {
			buttonPlayA.active = false;
			buttonBackA.active = false;
			RstButton = true;
		}
	}
	
}
