using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests
{
	static float Release() { return GameControl.releaseTime; }

	[Fact]
	public void J7_InningsPlaysDeliveriesGradesTheSwipeAndScoresTheSweptSix()
	{
		Play.Innings("FacebookActiveA", 1);
		Assert.Equal("4 / 130    Need 20 from 30", Play.Text("GUIScore"));
		Assert.Equal("Mashrafe", Play.Text("bowler"));
		Play.Ball(Release, () => Bowler.lineIndex == 0);
		Assert.Equal(23f, Bowler.ballSpeed);
		Engine.Wait(0.42f);
		Play.Swipe(-100, 0);
		Assert.Equal("Excellent", Play.Text("GUITiming"));
		Assert.True(BasicTap.sweepPlayed);
		Engine.Wait(1);
		Assert.EndsWith("kph", Play.Text("GUISpeed"));
		Assert.True(GameObject.FindWithTag("GUISix").guiTexture.enabled);
		Assert.StartsWith("4 / 136    Need 14 from", Play.Text("GUIScore"));
		Assert.Empty(Engine.errors);
	}
}

public class MatchRuleTests
{
	static float Release() { return GameControl.releaseTime; }

	// A chase against South Africa (ID 6), whose first bowler bowls every length and line at 24.
	static void Nets(params object[] more)
	{
		Play.Start("Main", new object[] { "OppositionID", 6, "CountryID", 3, "TargetInit", 400, "currentScoreInit", 100,
			"wicketsLostInit", 2, "countOversInit", 5 }.Concat(more).ToArray());
		Engine.Wait(1);
		Play.Tap("GUIReadyScreen");
	}

	[Theory]
	[InlineData(-100, 2, 0, 10.5f, 0, 6, null)]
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
		Random.seed = seed;
		Play.SwipeAt(x, Bowler.ballSpeed, dx, 0);
		Engine.Wait(1.5f);
		Assert.Equal(100 + runs, Timing.scoreCurrent);
		Assert.Equal(out_ == null ? "Main" : "Main_changeover", Engine.scene);
		if (out_ != null) Assert.Equal(out_, Timing.outMethod);
	}

	[Theory]
	[InlineData(1, "Main_changeover")]
	[InlineData(6, "Main")]
	public void ALateCoverDriveIsEdgedBehindOnANick(int seed, string scene)
	{
		Nets();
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
			GameObject go = new GameObject(zone) { tag = zone };
			go.AddComponent<Collider>().isTrigger = true;
			go.transform.position = new Vector3(0, 0, 3 * (go.tag.Length % 5 + 1));
			go.transform.localScale = new Vector3(40, 40, 1);
		}
		Play.SwipeAt(10.5f, Bowler.ballSpeed, 0, 100);
		Assert.True(BasicTap.straightDrivePlayed);
		Engine.Wait(1);
		Assert.Equal(4, ShotResult.incrementalRuns);
		Assert.Equal(100, Timing.scoreCurrent);
		Engine.Wait(2);
		Assert.Equal(104, Timing.scoreCurrent);
		Assert.True(GameObject.FindWithTag("GUIFour").guiTexture.enabled);
	}
}
