/*
 * Drives the two-player batting scene and checks shot detection, scoring, wicket changeovers and
 * bowler persistence. Every test first calls Innings, which starts the scene, checks the opening
 * score and taps past the ready screen, so each delivery and swipe begins from that same state.
 */
using UnityEngine;
using Xunit;

public class TwoPlayerTests
{
	static float Release() { return TPGameControl.releaseTime; }

	static void Innings()
	{
		Play.Start("MainTwoPlayer", "FacebookActiveA", 1, "CountryID", 3);
		Engine.Frame();
		// The score starts at 4 wickets for 50 runs, needing 50 more.
		Assert.Equal("4 / 50    Need 50 from 90", Play.Text("GUIScore"));
		Engine.Wait(1);
		Play.Tap("GUIReadyScreen");
	}

	[Fact]
	public void TwoPlayerInningsTakesAShotEveryDelivery()
	{
		Innings();
		Play.Ball(Release, () => Bowler.lineIndex == 0);
		Play.SwipeAt(10.5f, Bowler.ballSpeed, -100, 0);
		Engine.Tap(null);
		Assert.False(TPBasicTap.defendPlayed);
		Engine.Wait(1);
		Assert.True(GameObject.FindWithTag("GUISix").guiTexture.enabled);
		// A six lifts the total from 50 to 56, so the runs needed fall from 50 to 44.
		Assert.StartsWith("4 / 56    Need 44 from", Play.Text("GUIScore"));
		for (int ball = 0; ball < 2; ball++)
		{
			Play.Ball(Release, () => true);
			Assert.False(TPBasicTap.sweepPlayed);
			Play.SwipeAt(10.5f, Bowler.ballSpeed, -100, 0);
			Assert.True(TPBasicTap.sweepPlayed);
		}
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TwoPlayerWicketOpensItsOwnChangeover()
	{
		Innings();
		Play.Ball(Release, () => Bowler.lengthIndex < 2 && Bowler.lineIndex == 1);
		// The seed is fixed before the swipe so the exact dismissal text checked below repeats
		// from run to run.
		Random.seed = 1;
		Play.SwipeAt(13f, Bowler.ballSpeed, 0, 100);
		Engine.Wait(1);
		Assert.Equal("Main_changeoverTwoPlayer", Engine.scene);
		Assert.Equal(5, PlayerPrefs.GetInt("wicketsLost"));
		Engine.Frame();
		Assert.Equal("Suresh caught behind for 0\nBowler:  Mashrafe", Play.Text("dismissedBatter"));
	}

	[Fact]
	public void AnInningsResumedAfterAWicketKeepsItsBowler()
	{
		Innings();
		Play.Ball(Release, () => TPGameControl.bowlerType != "Medium Pace" && Bowler.lengthIndex < 2 && Bowler.lineIndex == 1);
		// The type is captured before the wicket so it can be compared once the scene is reloaded.
		string type = TPGameControl.bowlerType;
		Random.seed = 1;
		Play.SwipeAt(13f, Bowler.ballSpeed, 0, 100);
		Engine.Wait(1);
		Assert.Equal("Main_changeoverTwoPlayer", Engine.scene);
		Application.LoadLevel("MainTwoPlayer");
		Engine.Wait(0.04f);
		Assert.Equal(type, TPGameControl.bowlerType);
	}

	[Fact]
	public void ASlogIsStruckOnce()
	{
		Innings();
		Play.Ball(Release, () => Bowler.lengthIndex == 1 && Bowler.lineIndex == 0);
		Rigidbody ball = GameObject.Find("ball(Clone)").rigidbody;
		float before = ball.velocity.z;
		Play.SwipeAt(10.5f, Bowler.ballSpeed, 0, 100);
		Engine.Wait(0.5f);
		Assert.True(TPBasicTap.slogPlayed);
		// The slog must add 27.5 * ballSpeed / 23 to the ball's z velocity, to three decimal
		// places; a ballSpeed of 23 adds exactly 27.5.
		Assert.Equal(27.5f * Bowler.ballSpeed / 23, ball.velocity.z - before, 3);
	}
}
