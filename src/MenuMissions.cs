/*
 * Drives the missions menu: missions 1-5 and 6-10 show as two pages, and each mission whose saved
 * completion flag is 1 gets a tick. Start finds the mission and tick textures by tag, so it must
 * run before any page is drawn. Page1 and Page2 then switch which half is visible. Two link
 * buttons open external web pages. Their coroutines save flags to PlayerPrefs, and Update reads
 * those flags every frame to show tickA and tickB. The back key returns to the main menu.
 */
using UnityEngine;
using System.Collections;

public class MenuMissions : MonoBehaviour
{
	
	/// <summary>
	/// Page now shown: 1 for missions 1-5, 2 for 6-10. Page1 and Page2 set it; nothing in this
	/// class reads it.
	/// </summary>
	public int activePage;
	/// <summary>
	/// Shown only when the saved IAPUnlocked value is 1. It is checked once in Start and not
	/// refreshed while the screen stays open.
	/// </summary>
	public GameObject unlockedGO;
	
	public AudioSource soundClick;
	public AudioSource soundMenu;
	
	/// <summary>
	/// Each link button has a tick. The tick appears once its saved flag becomes 1 and is never
	/// hidden again while this screen is open.
	/// </summary>
	public GUITexture facebookButtonA;
	public GUITexture facebookButtonB;
	public GUITexture tickA;
	public GUITexture tickB;
	
	/// <summary>
	/// Start replaces these with tag lookups, so every MenuMission1-10 tag must exist in the scene.
	/// FindGameObjectWithTag returns null when no object has the tag.
	/// </summary>
	public GUITexture mission1;
	public GUITexture mission2;
	public GUITexture mission3;
	public GUITexture mission4;
	public GUITexture mission5;
	public GUITexture mission6;
	public GUITexture mission7;
	public GUITexture mission8;
	public GUITexture mission9;
	public GUITexture mission10;
	
	/// <summary>
	/// Visibility is set only by Page1 and Page2, which hide all ten and then show the completed
	/// ones on the current page.
	/// </summary>
	public GUITexture tick1;
	public GUITexture tick2;
	public GUITexture tick3;
	public GUITexture tick4;
	public GUITexture tick5;
	public GUITexture tick6;
	public GUITexture tick7;
	public GUITexture tick8;
	public GUITexture tick9;
	public GUITexture tick10;
	
	void Start() {
		mission1 = GameObject.FindGameObjectWithTag("MenuMission1").GetComponent<GUITexture>();
		mission2 = GameObject.FindGameObjectWithTag("MenuMission2").GetComponent<GUITexture>();
		mission3 = GameObject.FindGameObjectWithTag("MenuMission3").GetComponent<GUITexture>();
		mission4 = GameObject.FindGameObjectWithTag("MenuMission4").GetComponent<GUITexture>();
		mission5 = GameObject.FindGameObjectWithTag("MenuMission5").GetComponent<GUITexture>();
		mission6 = GameObject.FindGameObjectWithTag("MenuMission6").GetComponent<GUITexture>();
		mission7 = GameObject.FindGameObjectWithTag("MenuMission7").GetComponent<GUITexture>();
		mission8 = GameObject.FindGameObjectWithTag("MenuMission8").GetComponent<GUITexture>();
		mission9 = GameObject.FindGameObjectWithTag("MenuMission9").GetComponent<GUITexture>();
		mission10 = GameObject.FindGameObjectWithTag("MenuMission10").GetComponent<GUITexture>();
		
		tick1 = GameObject.FindGameObjectWithTag("MenuTick1").GetComponent<GUITexture>();
		tick2 = GameObject.FindGameObjectWithTag("MenuTick2").GetComponent<GUITexture>();
		tick3 = GameObject.FindGameObjectWithTag("MenuTick3").GetComponent<GUITexture>();
		tick4 = GameObject.FindGameObjectWithTag("MenuTick4").GetComponent<GUITexture>();
		tick5 = GameObject.FindGameObjectWithTag("MenuTick5").GetComponent<GUITexture>();
		tick6 = GameObject.FindGameObjectWithTag("MenuTick6").GetComponent<GUITexture>();
		tick7 = GameObject.FindGameObjectWithTag("MenuTick7").GetComponent<GUITexture>();
		tick8 = GameObject.FindGameObjectWithTag("MenuTick8").GetComponent<GUITexture>();
		tick9 = GameObject.FindGameObjectWithTag("MenuTick9").GetComponent<GUITexture>();
		tick10 = GameObject.FindGameObjectWithTag("MenuTick10").GetComponent<GUITexture>();
		
		// The .audio shortcut returns the AudioSource on each tagged object.
		soundMenu = GameObject.FindWithTag("SoundMenu").audio;
		soundClick = GameObject.FindWithTag("SoundClick").audio;
		
		// Both ticks start hidden; Update shows them from the saved flags on the first frame.
		tickA.active = false;
		tickB.active = false;
		
		Page1();
		activePage = 1;
		
		unlockedGO.active = false;
		if(PlayerPrefs.GetInt("IAPUnlocked") == 1) {
			unlockedGO.active = true;
		}
	}
	
	void Update() {
	
		// The flags are polled every frame, so a tick appears on the frame after its coroutine
		// saves the flag.
		if(PlayerPrefs.GetInt("FacebookActiveA") == 1) {
			tickA.active = true;
		}
		
		if(PlayerPrefs.GetInt("FacebookActiveB") == 1) {
			tickB.active = true;
		}
	
	
		// Only the first touch is handled; any other fingers are ignored.
		if (Input.touchCount > 0) {
			Touch myTouch = Input.touches[0];
			
			// The nested ifs need both a hit and the Began phase, so a press fires once rather
			// than on every frame the finger stays down.
			if(facebookButtonA.HitTest(myTouch.position))
			if(myTouch.phase == TouchPhase.Began) {
				soundClick.audio.Play();
				// The coroutine saves FacebookActiveA two seconds later, while the link opens in
				// this same frame.
				StartCoroutine( DelayActivateA() );
				Application.OpenURL("http://www.facebook.com/CricketSimulator");
			}
			
			if(facebookButtonB.HitTest(myTouch.position))
			if(myTouch.phase == TouchPhase.Began) {
				soundClick.audio.Play();
				StartCoroutine( DelayActivateB() );
				Application.OpenURL("http://www.facebook.com/garmedexApps");
			}
			
			// A horizontal swipe turns the page, as on the world tour: left shows missions 6-10,
			// right shows 1-5 again.
			if(myTouch.phase == TouchPhase.Moved && Mathf.Abs(myTouch.deltaPosition.x) > Mathf.Abs(myTouch.deltaPosition.y)) {
				// deltaPosition is this frame's movement in pixels, and dividing by Screen.width
				// then multiplying by 100 gives a percentage of screen width. For example, on a
				// 1280-pixel screen a move of -20 px is -1.56%, which is below -1, so Page2 runs.
				// Moves within about 12.8 px either way change nothing.
				if(myTouch.deltaPosition.x/Screen.width*100 < -1) {
					Page2();
				}
				// During a swipe this can run on every frame. Each call redoes the full show and
				// hide, so repeated calls give the same result.
				if(myTouch.deltaPosition.x/Screen.width*100 > 1) {
					Page1();
				}
			}
		}
		
		// The back key returns to the main menu.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("MenuMain");
		}
	}
	
	/// <summary>
	/// Shows missions 1-5, hides 6-10, clears all ten ticks, then shows ticks only for completed
	/// missions on this page. A key missing from PlayerPrefs reads as 0, so that mission counts as
	/// not complete.
	/// </summary>
	void Page1() {
		activePage = 1;
		
		mission1.active = true;
		mission2.active = true;
		mission3.active = true;
		mission4.active = true;
		mission5.active = true;
		mission6.active = false;
		mission7.active = false;
		mission8.active = false;
		mission9.active = false;
		mission10.active = false;
		
		// All ten ticks are cleared first, so no tick from the other page stays visible.
		tick1.active = false;
		tick2.active = false;
		tick3.active = false;
		tick4.active = false;
		tick5.active = false;
		
		tick6.active = false;
		tick7.active = false;
		tick8.active = false;
		tick9.active = false;
		tick10.active = false;
		
		if(PlayerPrefs.GetInt("mission1Complete") == 1) {
			tick1.active = true;
		}
		if(PlayerPrefs.GetInt("mission2Complete") == 1) {
			tick2.active = true;
		}
		if(PlayerPrefs.GetInt("mission3Complete") == 1) {
			tick3.active = true;
		}
		if(PlayerPrefs.GetInt("mission4Complete") == 1) {
			tick4.active = true;
		}
		if(PlayerPrefs.GetInt("mission5Complete") == 1) {
			tick5.active = true;
		}
	}
	
	/// <summary>
	/// Mirrors Page1 for missions 6-10: it hides 1-5, clears every tick and checks only the
	/// mission6-10 keys.
	/// </summary>
	void Page2() {
		activePage = 2;
		
		mission1.active = false;
		mission2.active = false;
		mission3.active = false;
		mission4.active = false;
		mission5.active = false;
		mission6.active = true;
		mission7.active = true;
		mission8.active = true;
		mission9.active = true;
		mission10.active = true;
		
		tick1.active = false;
		tick2.active = false;
		tick3.active = false;
		tick4.active = false;
		tick5.active = false;
		
		tick6.active = false;
		tick7.active = false;
		tick8.active = false;
		tick9.active = false;
		tick10.active = false;
		
		if(PlayerPrefs.GetInt("mission6Complete") == 1) {
			tick6.active = true;
		}
		if(PlayerPrefs.GetInt("mission7Complete") == 1) {
			tick7.active = true;
		}
		if(PlayerPrefs.GetInt("mission8Complete") == 1) {
			tick8.active = true;
		}
		if(PlayerPrefs.GetInt("mission9Complete") == 1) {
			tick9.active = true;
		}
		if(PlayerPrefs.GetInt("mission10Complete") == 1) {
			tick10.active = true;
		}
	}
	
	/// <summary>
	/// Static, so it touches no instance state. It still has to run through StartCoroutine on some
	/// MonoBehaviour, which Update does.
	/// </summary>
	public static IEnumerator DelayActivateA() {
		yield return new WaitForSeconds(2f);
		PlayerPrefs.SetInt("FacebookActiveA", 1);
	}

	public static IEnumerator DelayActivateB() {
		yield return new WaitForSeconds(2f);
		PlayerPrefs.SetInt("FacebookActiveB", 1);
	}
	
}
