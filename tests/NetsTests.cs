/*
 * Tests the tutorial and the training nets, which use their own Train bowling machine, tap and
 * timing classes rather than the match ones. Lessons move TutorialA.TutLevel on as their shots are
 * played. The tests check the lesson text, the ball each lesson bowls, the window in which a tap
 * counts, how the batter is reset for each ball and what the ball does at the batter, the stumps
 * and the back net.
 */
using UnityEngine;
using Xunit;

public class NetsTests
{
	static float Release() { return TrainGameControl.releaseTime; }

	/// <summary>
	/// Waits until the ball has covered distance x at the machine's speed, then taps anywhere to
	/// play a defence.
	/// </summary>
	static void TapAt(float x)
	{
		Play.WaitFor(x, TrainBowlingMachine.ballSpeed);
		Engine.Tap(null);
	}

	[Fact]
	public void TutorialTeachesEachLessonThenReturnsToTheMenu()
	{
		Play.Start("MenuMain");
		Play.Tap("ButtonTutorial");
		Engine.Frame();
		Assert.True(TutorialA.TutorialMode);
		// Lesson 0 bowls at 20 and passes after two defences timed at the Excellent distance.
		Assert.Equal("Play 2 defensive shots \n(tap the screen)", Play.Text("GUIInstruct"));
		Play.Ball(Release, () => true);
		Assert.Equal(20f, TrainBowlingMachine.ballSpeed);
		TapAt(10.5f);
		Assert.Equal("Excellent", Play.Text("GUITiming"));
		Play.Ball(Release, () => true);
		TapAt(10.5f);
		Engine.Wait(1.1f);
		Assert.Equal(1, TutorialA.TutLevel);
		Engine.Frame();
		Assert.Equal("Leave a ball (swipe down)", Play.Text("GUIInstruct"));
		Play.Ball(Release, () => true);
		// This swipe does not pass lesson 1; the level moves only on the loop's first swipe below,
		// which uses the opposite dy of -100.
		Play.SwipeAt(10.5f, TrainBowlingMachine.ballSpeed, 0, 100);
		Engine.Wait(1.1f);
		Assert.Equal(1, TutorialA.TutLevel);
		// Lesson 1 passes on a leave; lesson 2 still takes two drives of its own.
		for (int shot = 0; shot < 3; shot++)
		{
			Play.Ball(Release, () => true);
			// Shot 0 passes lesson 1, and shots 1 and 2 are lesson 2's drives, so the level reads
			// 2, 2, then 3.
			Play.SwipeAt(10.5f, TrainBowlingMachine.ballSpeed, 0, shot == 0 ? -100 : 100);
			Engine.Wait(1.1f);
			Assert.Equal(shot == 2 ? 3 : 2, TutorialA.TutLevel);
		}
		// Frames twice as long, two physics steps each: a skip still moves on one lesson.
		Time.timeScale = 2;
		// Lessons 3 to 5 are skipped one at a time, each skip taking effect within 1.1 s.
		for (int lesson = 3; lesson <= 5; lesson++)
		{
			Assert.Equal(lesson, TutorialA.TutLevel);
			Play.Tap("GUISkip");
			Engine.Wait(1.1f);
		}
		Time.timeScale = 1;
		// Finishing the last lesson leaves tutorial mode, sets FirstUse and returns to the menu,
		// and from then on the splash moves on to the main menu within 0.1 s.
		Assert.Equal("MenuMain", Engine.scene);
		Assert.False(TutorialA.TutorialMode);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstUse"));
		Application.LoadLevel("Loading");
		Engine.Wait(0.1f);
		Assert.Equal("MenuMain", Engine.scene);
	}

	[Theory]
	[InlineData(1, 1, 1, 0, -100, 10.5f)]
	[InlineData(2, 1, 0, 0, 100, 10.5f)]
	[InlineData(3, 0, 2, 0, -100, 13f)]
	[InlineData(4, 0, 2, -100, 0, 11.5f)]
	[InlineData(5, 1, 2, 100, 0, 10.5f)]
	public void EachLessonBowlsItsBallAndPassesOnItsShot(int lesson, int line, int length, float dx, float dy, float x)
	{
		Play.Load("TutorialA");
		TutorialA.TutLevel = lesson;
		Engine.Frame();
		// Starting at lesson % 2 gives odd lessons one ball and even lessons two: lesson 4 plays
		// shots 0 and 1, while lesson 5 plays only shot 1.
		for (int shot = lesson % 2; shot < 2; shot++)
		{
			Play.Ball(Release, () => true);
			Assert.Equal(line, TrainBowlingMachine.lineIndex);
			Assert.Equal(length, TrainBowlingMachine.lengthIndex);
			Play.SwipeAt(x, TrainBowlingMachine.ballSpeed, dx, dy);
			Engine.Wait(1.1f);
		}
		Assert.Equal(lesson + 1, TutorialA.TutLevel);
	}

	[Theory]
	[InlineData(0.1f)]
	[InlineData(2.3f)]
	public void TutorialTakesATapOnlyBetweenAFifthAndTwoSecondsAfterTheRelease(float after)
	{
		Play.Start("TutorialA");
		Play.Ball(Release, () => true);
		Engine.Wait(after);
		Engine.Tap(null);
		Assert.False(TrainBasicTap.defendPlayed);
		Play.Ball(Release, () => true);
		Engine.Wait(0.5f);
		Engine.Tap(null);
		Assert.True(TrainBasicTap.defendPlayed);
	}

	[Fact]
	public void EachNewBallReadiesTheBatterAgain()
	{
		Play.Load("Training");
		// Level 100 lies beyond every lesson, so no lesson's rules apply in the nets.
		TutorialA.TutLevel = 100;
		Engine.Frame();
		Play.Ball(Release, () => true);
		Play.SwipeAt(10.5f, TrainBowlingMachine.ballSpeed, 0, 100);
		// Once a shot is played, Touchable drops to 0 and a further tap cannot start a defence.
		Engine.Tap(null);
		Assert.False(TrainBasicTap.defendPlayed);
		Assert.Equal(0, TrainBasicTap.Touchable);
		Assert.True(TrainBasicTap.straightDrivePlayed || TrainBasicTap.coverDrivePlayed || TrainBasicTap.slogPlayed);
		// The next ball sets Touchable back to 1 and clears every shot and hit flag.
		Play.Ball(Release, () => true);
		Assert.Equal(1, TrainBasicTap.Touchable);
		Assert.False(TrainBasicTap.straightDrivePlayed || TrainBasicTap.coverDrivePlayed || TrainBasicTap.slogPlayed || TrainBasicTap.hitFlag);
	}

	[Fact]
	public void TrainingBowlsRandomBallsGradesShotsAndPauses()
	{
		Play.Start("MenuMain", "IAPUnlocked", 1);
		Play.Tap("TrainButton");
		Assert.Equal("Training", Engine.scene);
		Engine.Frame();
		// Training entered from the menu bowls random balls at a machine speed between 115 and
		// 125, and twelve balls must give more than two different length and line pairs.
		Assert.True(TrainSetUp.randomEnabled);
		Assert.InRange(TrainSetUp.machineSpeed, 115f, 125f);
		var balls = new System.Collections.Generic.HashSet<(int, int)>();
		for (int i = 0; i < 12; i++)
		{
			Play.Ball(Release, () => true);
			balls.Add((TrainBowlingMachine.lengthIndex, TrainBowlingMachine.lineIndex));
		}
		Assert.True(balls.Count > 2);
		Play.Ball(Release, () => TrainBowlingMachine.lengthIndex < 2);
		Play.SwipeAt(10.5f, TrainBowlingMachine.ballSpeed, 0, 100);
		Assert.Equal("Excellent", Play.Text("GUITiming"));
		// A struck ball still exists 2.4 s after the swipe and is gone by 2.6 s.
		GameObject ball = GameObject.Find("ball(Clone)");
		Engine.Wait(2.4f);
		Assert.True(ball);
		Engine.Wait(0.2f);
		Assert.False(ball);
		// Pause, resume, Repeat and Quit work as in a match, except that Repeat reloads Training.
		Play.Tap("Reset");
		Assert.Equal(0, Time.timeScale);
		Play.Tap("Reset");
		Assert.Equal(1, Time.timeScale);
		Play.Tap("Reset");
		Play.Tap("GUIRepeat");
		Assert.Equal("Training", Engine.scene);
		Assert.Equal(1, Time.timeScale);
		Engine.Frame();
		Play.Tap("Reset");
		Play.Tap("GUIQuit");
		Assert.Equal("MenuMain", Engine.scene);
	}

	[Fact]
	public void ABallInTheNetsHitsTheBatterTheStumpsAndTheBackNet()
	{
		Play.Load("Training");
		TutorialA.TutLevel = 100;
		Engine.Frame();
		// Places Batter, Stumps and BackNet down the pitch at z = -3, -7 and -11; only the stumps
		// are solid, and the other two are triggers.
		string[] parts = { "Batter", "Stumps", "BackNet" };
		for (int i = 0; i < 3; i++)
		{
			GameObject go = GameObject.FindWithTag(parts[i]);
			go.tag = parts[i];
			go.AddComponent<Collider>().isTrigger = i != 1;
			go.transform.position = new Vector3(0, 0, -3 - 4 * i);
			go.transform.localScale = new Vector3(40, 40, 1);
		}
		// A short ball (length 2) that is left alone runs through all three: the stumps are hit,
		// the batter plays HitHead and the back net's sound plays.
		Play.Ball(Release, () => TrainBowlingMachine.lengthIndex == 2);
		Engine.Wait(1);
		Assert.True(TrainGameControl.stumpsHit);
		Assert.True(GameObject.FindWithTag("Batter").animation["HitHead"].enabled);
		Assert.True(GameObject.FindWithTag("AudioBackNet").audio.isPlaying);
	}
}
