/*
 * Checks the game's rules one call at a time: timing grades, the shots each ball allows, ball
 * speeds and lengths per opposition, bowler rotation, wickets, result text, missions and
 * changeover names. Each test loads a scene so that its objects and prefs exist, sets the static
 * inputs directly, and then reads the statics, GUI text and prefs the call produces.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Theory]
	[InlineData(7f, 0, 0, "Very Early", 0f)]
	[InlineData(8.5f, 2, 2, "Early", 0.5f)]
	[InlineData(9.5f, 3, 3, "Early Good", 0.75f)]
	[InlineData(10.5f, 4, 4, "Excellent", 1f)]
	[InlineData(11.5f, 5, 5, "Good Late", 0.75f)]
	[InlineData(13f, 6, 6, "Late", 0.5f)]
	[InlineData(15f, 7, 7, "Very Late", 0f)]
	[InlineData(17f, 0, 0, "Very Late", 0f)]
	public void GetTimingGradesTheTapAgainstTheBallSpeed(float x, int timing, int defendTiming, string label, float multiplier)
	{
		Play.Start("Loading");
		// One GUIText is shared by all three timing classes, so every call's label is read from
		// the same place.
		GUIText text = Timing.GUITiming = TPTiming.GUITiming = TrainMarker.GUITiming = new GameObject("t").AddComponent<GUIText>();
		text.text = "before";
		Bowler.ballSpeed = TrainBowlingMachine.ballSpeed = 20;
		// The same delta goes to Timing, TPTiming and TrainTiming, which must grade it alike.
		Timing.delta = TPTiming.delta = TrainTiming.delta = x / 20;
		Assert.Equal(multiplier, Timing.GetTiming());
		Assert.Equal(timing, Timing.timing);
		Assert.Equal(defendTiming, Timing.defendTiming);
		Assert.Equal(label, text.text);
		text.text = "before";
		Assert.Equal(multiplier, TPTiming.GetTiming());
		Assert.Equal(new[] { timing, defendTiming }, new[] { TPTiming.timing, TPTiming.defendTiming });
		Assert.Equal(label, text.text);
		// The nets' marker shows a tap past very late as timing 0, "Very Early".
		Assert.Equal(multiplier, TrainTiming.GetTiming());
		Assert.Equal(new[] { timing, defendTiming }, new[] { TrainTiming.timing, TrainTiming.defendTiming });
		Assert.Equal(x > 16 ? "Very Early" : label, text.text);
	}

	[Fact]
	public void ChooseLengthSetsTheShotsThatSuitTheBall()
	{
		// Opposition 6 bowls at a single speed, so 24 holds on every one of the 60 seeded draws
		// while lengths and lines vary.
		Play.Start("Loading", "OppositionID", 6);
		GameControl.bowlerActiveA = true;
		Random.seed = 4;
		for (int i = 0; i < 60; i++)
		{
			Bowler.chooseLength();
			bool pitchedUp = Bowler.lengthIndex < 2;
			Assert.Equal(pitchedUp && Bowler.lineIndex == 0, Bowler.straightDriveOn && Bowler.defendOnStraight);
			Assert.Equal(pitchedUp && Bowler.lineIndex == 1, Bowler.coverDriveOn && Bowler.defendOnCover);
			Assert.Equal(!pitchedUp && Bowler.lineIndex == 0, Bowler.pullOn);
			Assert.Equal(!pitchedUp && Bowler.lineIndex == 1, Bowler.cutOn);
			Assert.Equal(!pitchedUp, Bowler.evadeOn);
			Assert.Equal(24f, Bowler.ballSpeed);
		}
	}

	[Theory]
	[InlineData(1, 'B', 0, 22, 23, 22)]
	[InlineData(1, 'B', 6, 24, 23, 23)]
	[InlineData(4, 'A', 6, 20, 23, 23)]
	[InlineData(8, 'C', 0, 23, 24, 25)]
	[InlineData(8, 'D', 0, 0, 0, 0)]
	public void SpeedsFollowOppositionBowlerAndAggression(int opposition, char bowler, int aggression, int s0, int s1, int s2)
	{
		Play.Start("Loading", "OppositionID", opposition);
		GameControl.bowlerActiveA = bowler == 'A';
		GameControl.bowlerActiveB = bowler == 'B';
		GameControl.bowlerActiveC = bowler == 'C';
		GameControl.bowlerActiveD = bowler == 'D';
		Bowler.AddAgression(aggression);
		Assert.Equal(new[] { s0, s1, s2 }, BowlerSpeeds.GetBallSpeeds());
	}

	[Theory]
	[InlineData(1, 'A', 0, 2, 1, 1, 1)]
	[InlineData(4, 'B', 0, 2, 1, 2, 0)]
	[InlineData(2, 'B', 0, 2, 0, 2, 2)]
	[InlineData(5, 'A', 0, 1, 1, 2, 1)]
	[InlineData(5, 'A', 6, 1, 1, 1, 1)]
	public void LengthsAreNudgedByOppositionBowlerAndAggression(int opposition, char bowler, int aggression, int length, int line, int newLength, int newLine)
	{
		Play.Start("Loading", "OppositionID", opposition);
		GameControl.bowlerActiveA = bowler == 'A';
		GameControl.bowlerActiveB = bowler == 'B';
		Bowler.AddAgression(aggression);
		Bowler.lengthIndex = length;
		Bowler.lineIndex = line;
		BowlerLength.GetBallLengths();
		Assert.Equal(newLength, Bowler.lengthIndex);
		Assert.Equal(newLine, Bowler.lineIndex);
	}

	[Theory]
	[InlineData(7, 'B', "Medium-Fast", "Sohag")]
	[InlineData(31, 'C', "Fast-Medium", "Abdur")]
	[InlineData(37, 'A', "Medium Pace", "Mashrafe")]
	public void EachOverBringsTheNextBowlerInTurn(int countTotal, char bowler, string type, string name)
	{
		Play.Start("Main", "OppositionID", 1);
		GameControl.countBalls = 7;
		GameControl.countTotal = countTotal;
		GameObject.Find("GameControl").GetComponent<GameControl>().FindNewBowler();
		Assert.Equal(bowler == 'A', GameControl.bowlerActiveA);
		Assert.Equal(bowler == 'B', GameControl.bowlerActiveB);
		Assert.Equal(bowler == 'C', GameControl.bowlerActiveC);
		Assert.Equal(type, GameControl.bowlerType);
		Assert.Equal(name, ReadyScreen.bowlerName);
	}

	[Theory]
	[InlineData(3, "Main_changeover")]
	[InlineData(9, "Out")]
	public void AWicketSavesTheInningsAndEndsItAtTen(int lost, string scene)
	{
		// Two result coroutines for the same wicket must count it only once, so the saved
		// wicketsLost is one more than the start. The 10th wicket ends the innings in Out, and
		// score, overs and NotFirstWicket are saved either way.
		Play.Start("Main", "wicketsLostInit", lost, "currentScoreInit", 77, "countOversInit", 12);
		ShotResult script = GameObject.Find("ShotResult").GetComponent<ShotResult>();
		script.StartCoroutine(ShotResult.ShowResultDelay(10, 0));
		script.StartCoroutine(ShotResult.ShowResultDelay(10, 0));
		Engine.Frame();
		Assert.Equal(scene, Engine.scene);
		Assert.Equal(lost + 1, PlayerPrefs.GetInt("wicketsLost"));
		Assert.Equal(77, PlayerPrefs.GetInt("scoreCurrent"));
		Assert.Equal(12, PlayerPrefs.GetInt("countOvers"));
		Assert.Equal(1, PlayerPrefs.GetInt("NotFirstWicket"));
	}

	[Theory]
	[InlineData(0, 3, "You Win!", "India beat \nBangladesh by 7 wickets.", "3 / 150")]
	[InlineData(-2, 9, "You Win!", "India beat \nBangladesh by 1 wicket.", "9 / 150")]
	[InlineData(12, 10, "You Lose!", "Bangladesh beat \nIndia by 12 runs.", "150")]
	[InlineData(1, 10, "You Lose!", "Bangladesh beat \nIndia by 1 run.", "150")]
	public void ResultGivesTheMarginInWicketsOrRuns(int required, int lost, string result, string description, string total)
	{
		Play.Load("Out", "CountryID", 3, "OppositionID", 1, "TopScore", 160);
		GameControl.required = required;
		Initialise.wicketsLost = lost;
		// Over 17 and ball 4 read as Over 17.4, and 42.36 is shown to one decimal as 42.4%.
		Initialise.countOvers = 17;
		GameControl.countBalls = 4;
		GameControl.mistakesValue = 42.36f;
		Timing.scoreCurrent = 150;
		Engine.Frame();
		Assert.Equal(result, Play.Text("winOrLose"));
		Assert.Equal(description, Play.Text("description"));
		Assert.Equal(total, Play.Text("readyScreenTotal"));
		Assert.Equal("Over 17.4", Play.Text("readyScreenOver"));
		Assert.Equal("42.4%", Play.Text("readyScreenMistakes"));
		// A total of 150 is below the saved 160, so TopScore is left unchanged.
		Assert.Equal(160, PlayerPrefs.GetInt("TopScore"));
	}

	[Theory]
	[InlineData(1, 20, 0, 0, 0, 0)]
	[InlineData(0, 20, 1, 0, 0, 0)]
	[InlineData(3, 30, 0, 2, 0, 0)]
	[InlineData(5, 30, 0, 0, 25, 0)]
	[InlineData(4, 20, 0, 0, 0, 30)]
	[InlineData(7, 25, 0, 0, 0, 50)]
	[InlineData(9, 49, 1, 0, 0, 100)]
	[InlineData(10, 60, 0, 0, 0, 100)]
	public void MissionsAreMetByTheirConditions(int mission, int balls, int mistakes, int sixes, int overScore, int score)
	{
		Play.Start("Main");
		// The first frame lets the scene start before the inputs are set, and the second lets the
		// mission check read them.
		Engine.Frame();
		GameControl.countTotal = balls;
		Mistakes.mistakes = mistakes;
		GameControl.missionSixes = sixes;
		GameControl.overScore = overScore;
		Timing.scoreCurrent = score;
		Engine.Frame();
		int done = 0;
		// Sums every mission flag so that the mission-0 row can check that none was set.
		for (int m = 1; m <= 10; m++) done += PlayerPrefs.GetInt("mission" + m + "Complete");
		Assert.Equal(mission == 0 ? 0 : 1, mission == 0 ? done : PlayerPrefs.GetInt("mission" + mission + "Complete"));
		if (mission > 0) Assert.True(Play.Shown("Mission" + mission));
	}

	[Theory]
	[InlineData(1, 3, "2. Shikhar", "Rohit bowled for 12\nBowler:  Mashrafe")]
	[InlineData(4, 8, "5. Lendl", "Darren bowled for 12\nBowler:  Mashrafe")]
	public void ChangeoverNamesTheBattersByWicketsLost(int lost, int country, string incoming, string dismissed)
	{
		Play.Load("Main_changeover", "wicketsLost", lost, "CountryID", country, "OppositionID", 1, "indScore", 20);
		Timing.outMethod = "bowled";
		GameControl.individualScore = 12;
		GameControl.bowlerActiveA = true;
		Engine.Frame();
		Assert.Equal(incoming, Play.Text("newBatter"));
		Assert.Equal(dismissed, Play.Text("dismissedBatter"));
		Assert.Equal(20, PlayerPrefs.GetInt("indScore"));
	}
}
