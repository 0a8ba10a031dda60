/*
 * Walks through the menus: the splash screen's six-second hand-off, the team picker, main menu,
 * difficulty screen, missions pages and world tour list, plus the match-recording calls. Each test
 * presets PlayerPrefs through Play.Start, taps named objects or swipes, then checks the scene
 * loaded, the text shown and the prefs written. Access is gated by three kinds of pref: FirstUse
 * once the tutorial is done, an m pref per match once the one before is won, and IAPUnlocked for
 * paid teams, training and matches past ten.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashSendsANewPlayerToThePickerOnEasyAfterSixSeconds()
	{
		Play.Start("Loading");
		// The initialisation call is printed as soon as the splash starts.
		Assert.Contains("InMobiAndroid.initialize YOUR_INMOBI_APP_ID", Play.printed);
		// The splash holds for six seconds: it is still Loading at 5.8 s and shows the player
		// picker by 6.1 s, with a new player put on Easy (Difficulty 1).
		Engine.Wait(5.8f);
		Assert.Equal("Loading", Engine.scene);
		Engine.Wait(0.3f);
		Assert.Equal("MenuPlayer", Engine.scene);
		Assert.Equal(1, PlayerPrefs.GetInt("Difficulty"));
	}

	[Fact]
	public void AReturningPlayerStartsOnTheMainMenuOnRealByDefault()
	{
		// Both engine games use the same temp file, so finishing the tutorial in the first is seen
		// by the splash in the second.
		string file = System.IO.Path.GetTempFileName();
		Engine.BuildScene = Scenes.Build;
		Engine.NewGame("TutorialA", file);
		// Lesson 6 lies past the last lesson, so the next frame ends the tutorial and marks the
		// player as returning.
		TutorialA.TutLevel = 6;
		Engine.Frame();
		Engine.Keep();
		Engine.NewGame("Loading", file);
		Engine.Wait(6.1f);
		Assert.Equal("MenuMain", Engine.scene);
		// A returning player with no saved difficulty gets Difficulty 2.
		Assert.Equal(2, PlayerPrefs.GetInt("Difficulty"));
		System.IO.File.Delete(file);
	}

	[Fact]
	public void SplashKeepsAReturningPlayersDifficulty()
	{
		// A saved Difficulty 1 is kept when FirstUse is already set.
		Play.Start("Loading", "FirstUse", 1, "Difficulty", 1);
		Engine.Wait(6.1f);
		Assert.Equal("MenuMain", Engine.scene);
		Assert.Equal(1, PlayerPrefs.GetInt("Difficulty"));
	}

	[Fact]
	public void PickerLocksPaidTeamsAndSendsAFirstPlayToTheTutorial()
	{
		Play.Start("MenuPlayer");
		// The picker opens on team 3. Down moves to a paid team, shown as LOCKED with the null
		// batsman material, and Play does nothing there; two Ups then reach team 4.
		Assert.Equal("India", Play.Text("countryName"));
		Play.Tap("ButtonDown");
		Assert.Equal("LOCKED", Play.Text("countryName"));
		Assert.Equal("Batsman_Null", GameObject.FindWithTag("Batsman").renderer.material.name);
		Play.Tap("ButtonPlay");
		Assert.Equal("MenuPlayer", Engine.scene);
		Play.Tap("ButtonUp");
		Play.Tap("ButtonUp");
		Assert.Equal("New Zealand", Play.Text("countryName"));
		Assert.Equal("Batsman_NZ", GameObject.FindWithTag("Batsman").renderer.material.name);
		// Back keeps the picker open while FirstUse is unset, and Play sends a first-time player
		// into the tutorial with CountryID 4 saved.
		Play.Tap("ButtonBack");
		Assert.Equal("MenuPlayer", Engine.scene);
		Play.Tap("ButtonPlay");
		Assert.Equal("TutorialA", Engine.scene);
		Assert.Equal(4, PlayerPrefs.GetInt("CountryID"));
	}

	[Fact]
	public void PickerWrapsAroundAndTheUnlockOpensPaidTeams()
	{
		// Up from the last team, 8, wraps to 0, and Down from 0 wraps back to 8.
		Play.Start("MenuPlayer", "CountryID", 8, "FirstUse", 1);
		Play.Tap("ButtonUp");
		Assert.Equal(0, PlayerPrefs.GetInt("CountryID"));
		Assert.Equal("LOCKED", Play.Text("countryName"));
		Play.Tap("ButtonBack");
		Assert.Equal("MenuPlayer", Engine.scene);
		Play.Tap("ButtonDown");
		Assert.Equal(8, PlayerPrefs.GetInt("CountryID"));
		// An unlock set mid-scene is picked up on the next frame: team 8 loses its lock, and Play
		// goes to the tour because FirstUse is set.
		PlayerPrefs.SetInt("IAPUnlocked", 1);
		Engine.Frame();
		Assert.Equal("West Indies", Play.Text("countryName"));
		Play.Tap("ButtonPlay");
		Assert.Equal("WorldTour", Engine.scene);
	}

	[Fact]
	public void PickerBackLeadsToTheMenuOnceTheTutorialIsDone()
	{
		Play.Start("MenuPlayer", "FirstUse", 1);
		Play.Tap("ButtonBack");
		Assert.Equal("MenuMain", Engine.scene);
	}

	[Fact]
	public void MainMenuShowsModeControlsAndTopScoreAndPlayOpensTheTour()
	{
		// indScore 42 is the figure the menu shows as the top score.
		Play.Start("MenuMain", "Difficulty", 1, "indScore", 42);
		Engine.Frame();
		Assert.Equal("EASY", Play.Text("TitleName"));
		Assert.Equal("Top Score: 42", Play.Text("MenuTopScore"));
		Assert.Equal("SWIPE", Play.Text("ControlsButtonText"));
		// ControlsButton toggles between swipe (0) and button (1) controls, and the second tap
		// saves 0 to ControlType.
		Play.Tap("ControlsButton");
		Assert.Equal("BUTTON", Play.Text("ControlsButtonText"));
		Assert.Equal(1, MenuMenu.controlTypeInt);
		Play.Tap("ControlsButton");
		Assert.Equal(0, PlayerPrefs.GetInt("ControlType"));
		Play.Tap("PlayHit");
		Assert.Equal("WorldTour", Engine.scene);
	}

	[Theory]
	[InlineData("start", 0, "WorldTour")]
	[InlineData("ButtonPlayer", 0, "MenuPlayer")]
	[InlineData("ButtonMissions", 0, "MenuMissions")]
	[InlineData("ButtonDifficult", 0, "Difficulty")]
	[InlineData("TrainButton", 0, "MenuMissions")]
	[InlineData("TrainButton", 1, "Training")]
	public void MainMenuButtonsOpenTheirScreens(string button, int unlocked, string scene)
	{
		Play.Start("MenuMain", "IAPUnlocked", unlocked);
		Play.Tap(button);
		Assert.Equal(scene, Engine.scene);
	}

	[Fact]
	public void MainMenuHelpStartsTheTutorialAtLessonZeroAndBackQuits()
	{
		Play.Start("MenuMain");
		// Lesson 3 set beforehand must be reset to 0 by the tutorial button.
		TutorialA.TutLevel = 3;
		Play.Tap("ButtonTutorial");
		Assert.Equal("TutorialA", Engine.scene);
		Assert.Equal(0, TutorialA.TutLevel);
		Play.Start("MenuMain");
		// Escape on the main menu quits the application.
		Engine.Key(KeyCode.Escape);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ChangingDifficultyWipesMissionsAndScores()
	{
		// Starting on Hard (2), picking Easy and confirming a different level wipes the mission
		// flags, indScore and TopScore, and sends the player to the picker.
		Play.Start("Difficulty", "Difficulty", 2, "mission3Complete", 1, "indScore", 50, "TopScore", 70);
		Assert.True(Play.Shown("ButtonHardA"));
		Play.Tap("ButtonEasy");
		Play.Tap("ButtonConfirm");
		Assert.Equal("MenuPlayer", Engine.scene);
		Assert.Equal(1, PlayerPrefs.GetInt("Difficulty"));
		Assert.Equal(0, PlayerPrefs.GetInt("mission3Complete"));
		Assert.Equal(0, PlayerPrefs.GetInt("indScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("TopScore"));
	}

	[Theory]
	[InlineData("ButtonConfirm")]
	[InlineData("GUIQuit")]
	public void DifficultyUnchangedKeepsProgressAndReturnsToTheMenu(string button)
	{
		Play.Start("Difficulty", "Difficulty", 2, "mission3Complete", 1);
		Play.Tap("ButtonEasy");
		Play.Tap("ButtonHard");
		Play.Tap(button);
		Assert.Equal("MenuMain", Engine.scene);
		Assert.Equal(1, PlayerPrefs.GetInt("mission3Complete"));
	}

	[Fact]
	public void MissionsMenuTicksBothPagesAndTheSocialButtons()
	{
		// Mission 2's tick is on the first page and mission 7's on the second; a left swipe turns
		// to the second page and a right one turns back, each page hiding the other's objects.
		Play.Start("MenuMissions", "mission2Complete", 1, "mission7Complete", 1);
		Assert.True(Play.Shown("MenuTick2"));
		Assert.False(Play.Shown("MenuTick7"));
		Assert.False(Play.Shown("MenuMission7"));
		Play.Swipe(-100, 0);
		Assert.True(Play.Shown("MenuTick7"));
		Assert.False(Play.Shown("MenuTick2"));
		Assert.False(Play.Shown("MenuMission1"));
		Play.Swipe(100, 0);
		Assert.True(Play.Shown("MenuMission1"));
		// Each social button prints its page at once but sets its pref and tick only after two
		// seconds, so FacebookActiveA is 1 by 2.1 s.
		Play.Tap("facebookButtonA");
		Assert.Contains("open URL http://www.facebook.com/CricketSimulator", Play.printed);
		Assert.False(Play.Shown("tickA"));
		Engine.Wait(2.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("FacebookActiveA"));
		Assert.True(Play.Shown("tickA"));
		Play.Tap("facebookButtonB");
		Engine.Wait(2.1f);
		Assert.True(Play.Shown("tickB"));
		// unlockedGO stays hidden without IAPUnlocked, and Escape returns to the main menu.
		Assert.False(Play.Shown("unlockedGO"));
		Engine.Key(KeyCode.Escape);
		Assert.Equal("MenuMain", Engine.scene);
	}

	[Fact]
	public void MissionsMenuShowsTheUnlockedMarkerOnlyWithTheUnlock()
	{
		Play.Start("MenuMissions", "IAPUnlocked", 1);
		Assert.True(Play.Shown("unlockedGO"));
	}

	[Fact]
	public void WorldTourShowsEachMatchAndPlaysOnlyUnlockedOnes()
	{
		// Match 1 has 149 set and 4/130 after 15 overs: 150 - 130 = 20 from the 5 overs left of a
		// Twenty20 game, with 10 - 4 = 6 wickets in hand. It needs no unlock, so lockBGA is
		// hidden.
		Play.Start("WorldTour");
		Engine.Frame();
		Assert.Equal("Match 1/50", Play.Text("matchListText"));
		Assert.Equal("Bangladesh", Play.Text("oppositionText"));
		Assert.Equal("Bangladesh have \nscored 149. You have \nlost 4/130 in 15 overs", Play.Text("situation"));
		Assert.Equal("20 required from 5 overs", Play.Text("remainingRuns"));
		Assert.Equal("6 wickets in hand", Play.Text("remainingWickets"));
		Assert.Equal("Twenty20 International", Play.Text("T20orODI"));
		Assert.False(Play.Shown("lockBGA"));
		// Frames twice as long, two physics steps each: one tap still steps one match.
		Time.timeScale = 2;
		Play.Tap("forwardListButton");
		Time.timeScale = 1;
		// Match 2 stays locked until match 1 is won, so Play leaves the tour open.
		Assert.Equal("Match 2/50", Play.Text("matchListText"));
		Assert.True(Play.Shown("lockBGA"));
		Assert.Equal("Win previous match\nto unlock", Play.Text("unlockText"));
		Play.Tap("playButton");
		Assert.Equal("WorldTour", Engine.scene);
		// Two left swipes a fifth of a second apart move from match 2 to match 4, a one-day game.
		Play.Swipe(-100, 0);
		Engine.Wait(0.2f);
		Play.Swipe(-100, 0);
		Assert.Equal("Match 4/50", Play.Text("matchListText"));
		Assert.Equal("One Day International", Play.Text("T20orODI"));
		Assert.Equal("59 required from 6 overs", Play.Text("remainingRuns"));
		// From match 4 the back button and two right swipes return to match 1, which plays.
		Play.Tap("backwardListButton");
		Engine.Wait(0.2f);
		Play.Swipe(100, 0);
		Engine.Wait(0.2f);
		Play.Swipe(100, 0);
		Assert.Equal("Match 1/50", Play.Text("matchListText"));
		Play.Tap("playButton");
		Assert.Equal("Main", Engine.scene);
	}

	[Fact]
	public void WorldTourForcesATeamChangeWhenPlayingYourOwnCountry()
	{
		// CountryID 1 is also match 1's opposition, so Play forces a team change; the list buttons
		// stay inert until chooseNew opens the picker.
		Play.Start("WorldTour", "CountryID", 1);
		Play.Tap("playButton");
		Assert.Equal("WorldTour", Engine.scene);
		Assert.True(Play.Shown("changePlayerForce"));
		Play.Tap("forwardListButton");
		Assert.Equal(1, WorldTour.matchCount);
		Play.Tap("chooseNew");
		Assert.Equal("MenuPlayer", Engine.scene);
	}

	[Fact]
	public void WorldTourSkipUnlocksTheNextMatchOnce()
	{
		// FacebookActiveB offers a single skip: it moves to match 2, sets m2 and skipUsed, unlocks
		// that match and hides itself.
		Play.Start("WorldTour", "FacebookActiveB", 1);
		Engine.Frame();
		Assert.True(Play.Shown("missionSkipButton"));
		Play.Tap("missionSkipButton");
		Assert.Equal(2, WorldTour.matchCount);
		Assert.Equal(1, PlayerPrefs.GetInt("m2"));
		Assert.Equal(1, PlayerPrefs.GetInt("skipUsed"));
		Assert.False(Play.Shown("missionSkipButton"));
		Assert.False(Play.Shown("lockBGA"));
		Engine.Frame();
		// Match 2 has 144 set and 6/120 after 16 overs, so its game opens needing 25 from 24
		// balls.
		Assert.Equal("Bangladesh have \nscored 144. You have \nlost 6/120 in 16 overs", Play.Text("situation"));
		Play.Tap("playButton");
		Engine.Frame();
		Assert.Equal("6 / 120    Need 25 from 24", Play.Text("GUIScore"));
		// At match 50 there is no next match, so the skip is hidden and a tap on it leaves
		// matchCount at 50.
		Play.Start("WorldTour", "FacebookActiveB", 1, "currentMatch", 50);
		Assert.False(Play.Shown("missionSkipButton"));
		Play.Tap("missionSkipButton");
		Assert.Equal(50, WorldTour.matchCount);
	}

	[Fact]
	public void WorldTourPastMatchTenNeedsTheUnlockAndOffersIt()
	{
		// Match 11 shows the unlock offer even with m11 set, Play does nothing, and the offer
		// opens the missions screen; with IAPUnlocked the lock goes.
		Play.Start("WorldTour", "currentMatch", 11, "m11", 1);
		Assert.True(Play.Shown("unlock"));
		Assert.Equal("Unlock full version", Play.Text("unlockText"));
		Play.Tap("playButton");
		Assert.Equal("WorldTour", Engine.scene);
		Play.Tap("unlock");
		Assert.Equal("MenuMissions", Engine.scene);
		Play.Start("WorldTour", "currentMatch", 11, "m11", 1, "IAPUnlocked", 1);
		Assert.False(Play.Shown("lockBGA"));
		Play.Tap("backButton");
		Assert.Equal("MenuMain", Engine.scene);
	}

	[Theory]
	[InlineData(5, 0, true)]
	[InlineData(12, 0, false)]
	[InlineData(12, 1, true)]
	[InlineData(51, 1, false)]
	public void MatchCompleteAndCheckHonourTheUnlockPastMatchTen(int match, int unlocked, bool recorded)
	{
		Play.Start("Loading", "IAPUnlocked", unlocked);
		WorldTour.matchCount = match;
		// Both calls are made directly, without a match being played.
		MatchComplete.writeComplete();
		MissionCompleteCheck.checkComplete();
		Assert.Equal(recorded ? 1 : 0, PlayerPrefs.GetInt("m" + match));
		Assert.Equal(recorded ? 1 : 0, MissionCompleteCheck.unlocked);
		Assert.Equal(match, PlayerPrefs.GetInt("currentMatch"));
	}
}
