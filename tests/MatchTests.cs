/*
 * Drives whole matches through the Play and Engine helpers. Each test starts or loads a scene with
 * PlayerPrefs preset, waits for a delivery whose length and line satisfy a predicate, then swipes
 * or taps at a chosen distance down the pitch. It then advances simulated time and checks the
 * scene, on-screen text, static game state and saved prefs. MatchTests plays one ball from the
 * opening of match 1, MatchRuleTests plays single balls in a long chase, and MatchFlowTests
 * follows wins, pauses, controls, missions, wickets and the result screen. The game keeps its
 * state in statics and prefs, so every test begins by starting its own scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests
{
	/// <summary>
	/// Handed to Play.Ball as the moment to wait for; going through a method means each check reads
	/// the static's value at that time.
	/// </summary>
	static float Release() { return GameControl.releaseTime; }

	[Fact]
	public void InningsPlaysDeliveriesGradesTheSwipeAndScoresTheSweptSix()
	{
		// Match 1 opens at 4 for 130 needing 20 from 30 balls, and the next assertion pins that
		// before any ball is bowled.
		Play.Innings("FacebookActiveA", 1);
		Assert.Equal("4 / 130    Need 20 from 30", Play.Text("GUIScore"));
		Assert.Equal("Mashrafe", Play.Text("bowler"));
		Play.Ball(Release, () => Bowler.lineIndex == 0 && Bowler.ballSpeed == 23);
		// At speed 23 the Excellent distance 10.5 is reached about 0.457 s after release (10.5 /
		// 23), and a swipe started at 0.42 s is graded Excellent, as the assertion below checks.
		Engine.Wait(0.42f);
		// A leftward swipe (dx -100) on a line-0 ball plays the sweep.
		Play.Swipe(-100, 0);
		Assert.Equal("Excellent", Play.Text("GUITiming"));
		Assert.True(BasicTap.sweepPlayed);
		// A tap after the sweep must not start a defence, because a shot has already been played
		// for this ball.
		Engine.Tap(null);
		Assert.False(BasicTap.defendPlayed);
		Engine.Wait(1);
		// After one more second the delivery has ended: the speed readout ends in kph, the six
		// graphic is on and six runs are added, 130 + 6 = 136 and 20 - 6 = 14 still needed.
		Assert.EndsWith("kph", Play.Text("GUISpeed"));
		Assert.True(GameObject.FindWithTag("GUISix").guiTexture.enabled);
		Assert.StartsWith("4 / 136    Need 14 from", Play.Text("GUIScore"));
		// No errors may be logged by the engine during the whole innings.
		Assert.Empty(Engine.errors);
	}
}

/// <summary>
/// Plays single balls in a chase set far from its end (400 to win from 100), so one ball never
/// finishes the innings and each test can read the score as 100 plus that ball's runs.
/// </summary>
public class MatchRuleTests
{
	static float Release() { return GameControl.releaseTime; }

	// A chase against South Africa (ID 6), whose first bowler bowls every length and line at 24.
	static void Nets(params object[] more)
	{
		// Extra pairs from a caller are concatenated after the preset, and the run-rate test
		// relies on its later countOversInit 0 winning over the 5 here.
		Play.Start("Main", new object[] { "OppositionID", 6, "CountryID", 3, "TargetInit", 400, "currentScoreInit", 100,
			"wicketsLostInit", 2, "countOversInit", 5 }.Concat(more).ToArray());
		// The ready screen is given a second and then tapped away before any ball is bowled.
		Engine.Wait(1);
		Play.Tap("GUIReadyScreen");
	}

	[Theory]
	[InlineData(-100, 2, 0, 10.5f, 0, 6, null)]
	[InlineData(-100, 2, 0, 9.5f, 0, 4, null)]
	[InlineData(-100, 2, 0, 11.5f, 0, 4, null)]
	[InlineData(-100, 2, 0, 13f, 0, 0, "caught")]
	[InlineData(100, 2, 1, 10.5f, 0, 2, null)]
	[InlineData(100, 2, 1, 11.5f, 0, 1, null)]
	[InlineData(100, 2, 1, 13f, 1, 0, "caught behind")]
	[InlineData(100, 2, 1, 13f, 6, 0, null)]
	public void PullAndCutScoreOrGetOutByTiming(float dx, int length, int line, float x, int seed, int runs, string out_)
	{
		Nets();
		Play.Ball(Release, () => Bowler.lengthIndex == length && Bowler.lineIndex == line);
		// The seed is set only after the ball has been chosen, so it fixes the shot's random
		// outcome, not the delivery.
		Random.seed = seed;
		// The distance x becomes a time after release through the ball speed, as the button test
		// does by hand; for this bowler's 24, x = 10.5 gives 0.4375 s.
		Play.SwipeAt(x, Bowler.ballSpeed, dx, 0);
		Engine.Wait(1.5f);
		Assert.Equal(100 + runs, Timing.scoreCurrent);
		// A wicket moves the game to the changeover scene within the 1.5 s wait, while any other
		// ball leaves it in Main.
		Assert.Equal(out_ == null ? "Main" : "Main_changeover", Engine.scene);
		if (out_ != null) Assert.Equal(out_, Timing.outMethod);
	}

	[Fact]
	public void ASlogIsStruckOnceAndOnlyWhenTimed()
	{
		Nets();
		foreach (float x in new[] { 10.5f, 15f })
		{
			Play.Ball(Release, () => Bowler.lengthIndex == 1 && Bowler.lineIndex == 0);
			Rigidbody ball = GameObject.Find("ball(Clone)").rigidbody;
			// The ball's forward speed is read before the swipe so that only the change the shot
			// makes is measured.
			float before = ball.velocity.z;
			Play.SwipeAt(x, Bowler.ballSpeed, 0, 100);
			Engine.Wait(0.5f);
			Assert.True(BasicTap.slogPlayed);
			// A timed slog at 10.5 adds 27.5 scaled by speed / 23 to the z velocity, for a 24 ball
			// 27.5 * 24 / 23 ≈ 28.696, checked to three decimals. At 15 the slog is still played
			// but the ball is not struck, so the change is 0.
			Assert.Equal(x < 11 ? 27.5f * Bowler.ballSpeed / 23 : 0, ball.velocity.z - before, 3);
		}
	}

	[Fact]
	public void TheRunRateIsZeroUntilTheFirstOverIsDone()
	{
		// With no completed overs at the start, the run rate shown on the second ball still reads
		// 0.
		Nets("countOversInit", 0);
		Play.Ball(Release, () => GameControl.countTotal == 2);
		Assert.Equal("0", Play.Text("runRate"));
	}

	[Theory]
	[InlineData(1, "Main_changeover")]
	[InlineData(6, "Main")]
	public void ALateCoverDriveIsEdgedBehindOnANick(int seed, string scene)
	{
		Nets();
		// Length index below 2 covers the full and good lengths, the ones that allow the drives
		// (see the chooseLength test in RuleTests).
		Play.Ball(Release, () => Bowler.lengthIndex < 2 && Bowler.lineIndex == 1);
		Random.seed = seed;
		Play.SwipeAt(13f, Bowler.ballSpeed, 0, 100);
		Engine.Wait(1);
		Assert.True(BasicTap.coverDrivePlayed);
		Assert.Equal(scene, Engine.scene);
	}

	[Fact]
	public void RunZonesTheBallCrossesAreAddedWhenTheDeliveryEnds()
	{
		Nets();
		Play.Ball(Release, () => Bowler.lengthIndex == 0 && Bowler.lineIndex == 0);
		foreach (string zone in new[] { "OneRun", "TwoRuns", "ThreeRuns", "FourRuns" })
		{
			// Builds four trigger planes across the pitch, each 40 by 40 and 1 deep. Their z is 3
			// * (tag length % 5 + 1), giving OneRun at 6, TwoRuns at 9, FourRuns at 12 and
			// ThreeRuns at 15, so a straight drive crosses all of them.
			GameObject go = new GameObject(zone) { tag = zone };
			go.AddComponent<Collider>().isTrigger = true;
			go.transform.position = new Vector3(0, 0, 3 * (go.tag.Length % 5 + 1));
			go.transform.localScale = new Vector3(40, 40, 1);
		}
		Play.SwipeAt(10.5f, Bowler.ballSpeed, 0, 100);
		Assert.True(BasicTap.straightDrivePlayed);
		// One second after the drive the crossed zones have set 4 incremental runs, but the score
		// stays 100. The runs are added only when the delivery ends, by three seconds, making 104
		// with the four graphic shown.
		Engine.Wait(1);
		Assert.Equal(4, ShotResult.incrementalRuns);
		Assert.Equal(100, Timing.scoreCurrent);
		Engine.Wait(2);
		Assert.Equal(104, Timing.scoreCurrent);
		Assert.True(GameObject.FindWithTag("GUIFour").guiTexture.enabled);
	}
}

/// <summary>
/// Follows a match beyond single balls: a win, the pause menu, button controls, a mission, a wicket
/// and the result screen.
/// </summary>
public class MatchFlowTests
{
	static float Release() { return GameControl.releaseTime; }

	// Match 1 at 145 for 4 (Bangladesh, which bowls no short balls): one swept six wins it.
	static void CloseChase(params object[] more)
	{
		Play.Innings(new object[] { "FacebookActiveA", 1, "Difficulty", 1, "CountryID", 3 }.Concat(more).ToArray());
		Timing.scoreCurrent = 145;
		Play.Ball(Release, () => Bowler.lineIndex == 0);
		Play.SwipeAt(10.5f, Bowler.ballSpeed, -100, 0);
	}

	[Fact]
	public void WinningCelebratesRecordsTheMatchAndTheTapOpensTheResult()
	{
		CloseChase();
		// Within one second the score line becomes the win message, but the full-screen tap stays
		// hidden until the five-second wait has passed.
		Engine.Wait(1);
		Assert.Equal("  India win!", Play.Text("GUIScore"));
		Assert.False(Play.Shown("fullScreenTap"));
		Engine.Wait(5);
		Assert.True(Play.Shown("fullScreenTap"));
		Assert.True(Play.Shown("tapToCont"));
		Assert.True(GameObject.FindWithTag("batter").animation["Celebrate"].enabled);
		// The win unlocks match 2 (m2 = 1) and moves currentMatch on to 2.
		Assert.Equal(1, PlayerPrefs.GetInt("m2"));
		Assert.Equal(2, PlayerPrefs.GetInt("currentMatch"));
		// The tap opens Out, where 145 + 6 = 151 with 4 down gives a margin of 10 - 4 = 6 wickets,
		// and 151 becomes TopScore.
		Play.Tap("fullScreenTap");
		Assert.Equal("Out", Engine.scene);
		Assert.Equal("You Win!", Play.Text("winOrLose"));
		Assert.Equal("India beat \nBangladesh by 6 wickets.", Play.Text("description"));
		Assert.Equal("4 / 151", Play.Text("readyScreenTotal"));
		Assert.Equal(151, PlayerPrefs.GetInt("TopScore"));
	}

	[Fact]
	public void EasyShowsTheLengthMarkerEachBall()
	{
		// Difficulty 1 is Easy, the level on which the length marker is animated.
		Play.Innings("Difficulty", 1);
		Play.Ball(Release, () => true);
		// Marker animations are indexed by Bowler.lengthIndex: 0 full, 1 good, 2 short.
		string[] marks = { "marker_full", "marker_good", "marker_short" };
		Assert.True(GameObject.FindWithTag("Marker").animation[marks[Bowler.lengthIndex]].enabled);
	}

	[Fact]
	public void PauseStopsTimeAndOffersQuitAndRepeat()
	{
		Play.Innings();
		// Reset toggles the pause: the first tap sets timeScale 0 and shows Quit, and the second
		// restores 1 and hides it.
		Play.Tap("Reset");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Shown("GUIQuit"));
		Play.Tap("Reset");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Shown("GUIQuit"));
		// Repeat from the pause menu reloads Main and must itself restore timeScale 1, or the
		// reloaded match would stay frozen; one frame later the score line is back at the match's
		// opening position.
		Play.Tap("Reset");
		Play.Tap("GUIRepeat");
		Assert.Equal("Main", Engine.scene);
		Assert.Equal(1, Time.timeScale);
		Engine.Frame();
		Assert.Equal("4 / 130    Need 20 from 30", Play.Text("GUIScore"));
		Play.Tap("Reset");
		Assert.Equal(0, Time.timeScale);
		// Quit likewise restores timeScale 1 on its way to the main menu.
		Play.Tap("GUIQuit");
		Assert.Equal("MenuMain", Engine.scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ButtonControlsPlayTheShots()
	{
		Play.Start("MenuMain");
		// ControlsButton switches to button controls before PlayHit and playButton start match 1,
		// so the Up and Defend buttons are shown.
		Play.Tap("ControlsButton");
		Play.Tap("PlayHit");
		Play.Tap("playButton");
		Engine.Wait(1);
		Play.Tap("GUIReadyScreen");
		Assert.True(Play.Shown("ControlUp"));
		Play.Ball(Release, () => Bowler.lengthIndex == 0 && Bowler.lineIndex == 0);
		// Waits 10.5 / speed less one engine step, so the Up tap lands on the Excellent mark.
		Engine.Wait(10.5f / Bowler.ballSpeed - Engine.Step);
		Play.Tap("ControlUp");
		Assert.True(BasicTap.straightDrivePlayed);
		Assert.Equal("Excellent", Play.Text("GUITiming"));
		Assert.True(GameObject.FindWithTag("batter").animation["DriveStraight"].enabled);
		Play.Ball(Release, () => true);
		Play.Tap("ControlDefend");
		Assert.True(BasicTap.defendPlayed);
	}

	[Fact]
	public void AMissionMetShowsItsPanelOnceAndTheMenuTicksIt()
	{
		// On match 3, opened through m3, a timed pull on a short straight ball meets mission 2;
		// the mission is saved and its panel shown at once.
		Play.Innings("currentMatch", 3, "m3", 1);
		Play.Ball(Release, () => Bowler.pullOn);
		Play.SwipeAt(10.5f, Bowler.ballSpeed, -100, 0);
		Assert.Equal(1, PlayerPrefs.GetInt("mission2Complete"));
		Assert.True(Play.Shown("Mission2"));
		Assert.True(GameObject.FindWithTag("Missions").animation.isPlaying);
		// Quitting through the pause menu and opening Missions shows mission 2 ticked from the
		// saved pref.
		Play.Tap("Reset");
		Play.Tap("GUIQuit");
		Play.Tap("ButtonMissions");
		Assert.True(Play.Shown("MenuTick2"));
	}

	[Fact]
	public void AWicketShowsTheChangeoverAndTheInningsResumes()
	{
		Play.Innings("currentMatch", 3, "m3", 1, "CountryID", 3);
		// The bowler's name and type are taken before the swipe so that they can be compared after
		// the wicket.
		Play.Ball(Release, () => Bowler.pullOn && GameControl.bowlerType != "Medium Pace");
		string bowler = Play.Text("bowler"), type = GameControl.bowlerType;
		// A pull at the late distance 13 is caught.
		Play.SwipeAt(13f, Bowler.ballSpeed, -100, 0);
		Engine.Wait(1.1f);
		Assert.Equal("Main_changeover", Engine.scene);
		Engine.Frame();
		// The changeover names the next batter, number 10, and the dismissed one, out for 0, whose
		// indScore is saved as 0.
		Assert.Equal("10. Mohit", Play.Text("newBatter"));
		Assert.Equal("Bhuvneshwar caught for 0\nBowler:  " + bowler, Play.Text("dismissedBatter"));
		Assert.Equal(0, PlayerPrefs.GetInt("indScore"));
		Play.Tap("fullScreenTap");
		Assert.Equal("Main", Engine.scene);
		Engine.Frame();
		// Back in Main the innings resumes with 9 wickets down.
		Assert.StartsWith("9 / 115    Need 30 from", Play.Text("GUIScore"));
		Play.Ball(Release, () => true);
		// The next ball continues the saved ball count and comes from the same type of bowler as
		// before the wicket.
		Assert.Equal(PlayerPrefs.GetInt("countTotal") + 1, GameControl.countTotal);
		Assert.Equal(type, GameControl.bowlerType);
		Assert.Equal(9, Initialise.wicketsLost);
	}

	[Fact]
	public void ResultScreenRepeatsOrQuitsAndAdvertisesOnlyWithoutTheUnlock()
	{
		Play.Start("MenuMain");
		// Thirty seconds on the menu are waited out before the result scene is loaded.
		Engine.Wait(30);
		Application.LoadLevel("Out");
		Engine.Frame();
		// Seed 0 fixes the random choice of which advert the result screen uses.
		Random.seed = 0;
		// The result is built on the frame after required is set; a positive required is a chase
		// that fell short, so the screen reads You Lose!
		GameControl.required = 5;
		Engine.Frame();
		Assert.Equal("You Lose!", Play.Text("winOrLose"));
		// Exactly one of the printed interstitial call and the on-screen advert object appears.
		bool interstitial = Play.printed.Contains("InMobiAndroid.showInterstitial");
		Assert.NotEqual(interstitial, Play.Shown("betwayAD"));
		// Repeat returns to Main and clears NotFirstWicket.
		Play.Tap("GUIRepeat");
		Assert.Equal("Main", Engine.scene);
		Assert.Equal(0, PlayerPrefs.GetInt("NotFirstWicket"));
		Application.LoadLevel("Out");
		Engine.Frame();
		Play.Tap("GUIQuit");
		Assert.Equal("WorldTour", Engine.scene);
		// With IAPUnlocked set, reaching Out prints no advert call at all.
		Play.Start("MenuMain", "IAPUnlocked", 1);
		Engine.Wait(30);
		Application.LoadLevel("Out");
		Engine.Wait(1);
		Assert.DoesNotContain(Play.printed, p => p.StartsWith("InMobiAndroid.show"));
	}
}
