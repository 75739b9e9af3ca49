/*
 * Plays scenes through Play.Start and Play.Line and checks the printed lines, object positions and
 * the scripts' statics. Run resets state and loads a scene, and Lines plays more lines in that
 * same scene. Between the two, a test can set a static or move an object and see how the next
 * frame reacts. Put, At and Newest reach objects by name, and Shows checks that each given line
 * was printed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A test for each job of the game, played through the start's scenes, then the rules that the jobs
/// rest on. The scripts' statics outlive scene loads, so each run sets them back first.
/// </summary>
public class GameTests {
	/// <summary>
	/// The mouse starts at the middle of the 960 × 600 screen. Clearing held makes any key on the
	/// first played frame count as newly pressed, because Frame takes the old held set as last.
	/// </summary>
	static List<string> Run(string scene, params string[] lines) {
		TopMove.health = 100f;
		TopMove.doneDied = TopMove.bossDied = TopMove.beenInCave = TopMove.isSlow = TopMove.gotHit = false;
		CyclopsAI.bossHealth = 1000f;
		CyclopsAILong.throwSpeed = 0.8f;
		CyclopsAILong.cyclopsTriggered = IsTriggered.eatingCheese = Host.quit = false;
		Host.held.Clear();
		Host.gui.Clear();
		Input.mousePosition = new Vector3(480f, 300f);
		return Play.Start(scene).Concat(Lines(lines)).ToList();
	}

	static List<string> Lines(params string[] lines) => lines.SelectMany(Play.Line).ToList();

	static GameObject Put(string name, float x, float y) {
		var o = GameObject.Find(name);
		o.transform.position = new Vector3(x, y);
		return o;
	}

	static Vector3 At(string name) => GameObject.Find(name).transform.position;

	/// <summary>
	/// Instantiate appends each copy to Host.objects, so the last match is the latest clone.
	/// </summary>
	static GameObject Newest(string name) => Host.objects.Last(o => o.name == name);

	static void Shows(List<string> printed, params string[] lines) {
		foreach (var line in lines) {
			Assert.Contains(line, printed);
		}
	}

	[Fact]
	public void WalkPushesTheHeroWithStepsAndTurnsItToTheMouse() {
		// The mouse sits on the screen's right edge in its middle row, and the hero is expected to
		// turn to about -90 degrees about z.
		var printed = Run("Island", "mouse 960 300", "50 D W");
		Assert.Equal(4, printed.Count(l => l == "sound step"));
		Assert.True(At("Player").x > 0f && At("Player").y > 0f);
		Assert.InRange(GameObject.Find("Player").transform.rotation.eulerAngles.z, -100f, -88f);
		Lines("60 A S");
		Assert.True(At("Player").x < 0f && At("Player").y < 0f);
	}

	[Fact]
	public void AClickInTheCaveShootsAnArrowTowardTheMouse() {
		Assert.Contains("sound thwip", Run("Cave", "mouse 900 300", "Mouse0"));
		// The mouse at x 900 is right of centre on the same row, so the arrow is expected to fly
		// along +x at 40.
		Assert.Equal(40f, Newest("Arrow(Clone)").rigidbody2D.velocity.x, 3);
		Assert.DoesNotContain("sound thwip", Run("Island", "Mouse0"));
	}

	[Fact]
	public void JAtExactly130GivesSuperModeThatFiresEveryFrame() {
		Run("Cave", "");
		TopMove.health = 129f;
		Assert.Contains("Player 0.00 0.00 normal", Lines("J", "show Player", ""));
		TopMove.health = 130f;
		// The empty line that ended the last call released J, so J counts as pressed again.
		// Holding Mouse0 for three frames gives three thwips, though GetKeyDown is true only on
		// the first, so super mode fires on a held button.
		var printed = Lines("J", "show Player", "3 Mouse0");
		Assert.Contains("Player 0.00 0.00 super", printed);
		Assert.Equal(3, printed.Count(l => l == "sound thwip"));
	}

	[Fact]
	public void ArrowsGoOnWallsAndHurtTheBossOnlyWhileTheHeroIsInItsRange() {
		// The mouse at the bottom centre sends this arrow down toward the Wall at y -10. The next
		// arrow heads toward the Cyclops while the hero at the origin is outside CyclopsRange, so
		// the boss keeps its 1000.
		Run("Cave", "mouse 480 0", "Mouse0");
		var down = Newest("Arrow(Clone)");
		Lines("15", "mouse 900 300", "Mouse0");
		var missed = Newest("Arrow(Clone)");
		var printed = Lines("15");
		Assert.False(down);
		Assert.Contains("sound hit", printed);
		Assert.True(missed);
		Assert.Equal(1000f, CyclopsAI.bossHealth);
		Put("Player", 6f, 0f);
		Lines("", "Mouse0");
		var hit = Newest("Arrow(Clone)");
		Lines("60");
		// From x 6, inside the range, one arrow takes 10 off the boss's 1000.
		Assert.Equal(990f, CyclopsAI.bossHealth);
		Assert.False(hit);
	}

	[Fact]
	public void TheBossShowsItsHealthAndThrowsFasterAsItWeakens() {
		Assert.Contains("label Cyclops Health: 1000", Run("Cave", ""));
		// Each pair is a health and the throwSpeed expected after one frame, so the steps fall at
		// 500 and 150, both inclusive.
		foreach (var (health, throwSpeed) in new[] { (501f, 0.8f), (500f, 0.4f), (151f, 0.4f), (150f, 0.25f) }) {
			CyclopsAI.bossHealth = health;
			Lines("");
			Assert.Equal(throwSpeed, CyclopsAILong.throwSpeed);
		}
	}

	[Fact]
	public void TheBossThrowsSheepAtTheHeroInItsRange() {
		Run("Cave", "40");
		Put("Player", 6f, 0f);
		Lines("", "");
		var sheep = Newest("Sheep(Clone)");
		Assert.True(CyclopsAILong.cyclopsTriggered);
		// The sheep is expected to start at x 10 and fly at -10 along x toward the hero at x 6.
		Assert.Equal(10f, sheep.transform.position.x, 3);
		Assert.Equal(-10f, sheep.rigidbody2D.velocity.x, 3);
		Put("Player", 0f, 0f);
		Lines("");
		Assert.False(CyclopsAILong.cyclopsTriggered);
	}

	[Fact]
	public void ASheepHurtsAndKnocksBackTheHeroAndWallsHideIt() {
		var printed = Run("Cave", "40");
		Put("Player", 6f, 0f);
		printed.AddRange(Lines("", ""));
		var sheep = Newest("Sheep(Clone)");
		printed.AddRange(Lines("30"));
		Shows(printed, "sound baa", "sound ooh");
		Assert.Equal(85f, TopMove.health);
		Assert.True(At("Player").x < 5f);
		Assert.False(sheep.GetComponent<SpriteRenderer>().enabled);
		Lines("250");
		Assert.False(sheep);
		var prefab = GameObject.Find("CyclopsRange").GetComponent<CyclopsAILong>().sheepie;
		// A sheep copied onto the Wall's spot at (0, -10) must be hidden within two frames.
		var walled = (GameObject)Object.Instantiate(prefab, new Vector3(0f, -10f), new Quaternion());
		Lines("", "");
		Assert.False(walled.GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void AtNoHealthTheHeroDiesAndTheWallTurnsSolid() {
		Assert.Contains("label Health: 100", Run("Cave", ""));
		TopMove.health = 0f;
		Shows(Lines(""), "texture scroll", "texture retryThing", "texture died");
		Assert.False(GameObject.Find("Wall").GetComponent<BoxCollider2D>().isTrigger);
		Run("Island", "");
		TopMove.health = 0f;
		Assert.Contains("load Cave", Lines(""));
	}

	[Theory]
	[InlineData("Space", "load Cave")]
	[InlineData("M", "load MainMenu")]
	public void TheDeathAndWinScreensSetTheGameBack(string key, string load) {
		// The first pass is a death (no health, boss at 500) and the second a win (boss at 0).
		// Setting throwSpeed to 0.25 lets the check show that the key also restores it, with
		// health 100 and boss health 1000.
		foreach (bool won in new[] { false, true }) {
			Run("Cave", "");
			TopMove.health = won ? 40f : 0f;
			CyclopsAI.bossHealth = won ? 0f : 500f;
			Lines("", "");
			CyclopsAILong.throwSpeed = 0.25f;
			Assert.Contains(load, Lines(key));
			Assert.Equal((100f, 1000f, 0.8f), (TopMove.health, CyclopsAI.bossHealth, CyclopsAILong.throwSpeed));
		}
	}

	[Fact]
	public void WithTheBossGoneTheHeroHasWonAndStands() {
		Run("Cave", "");
		CyclopsAI.bossHealth = 0f;
		var printed = Lines("2", "10 D");
		Shows(printed, "texture scroll", "texture retryThing", "texture bossDiedThing");
		Assert.Null(GameObject.Find("Cyclops"));
		Assert.Equal(0f, At("Player").x);
	}

	[Fact]
	public void AClickOnFoodEatsItAndShootsNoArrow() {
		Run("Cave", "");
		Put("Player", -3f, 0f);
		var printed = Lines("", "Mouse0");
		Assert.Equal(105f, TopMove.health);
		Assert.Contains("sound eat", printed);
		Assert.DoesNotContain("sound thwip", printed);
		Assert.Null(GameObject.Find("Food"));
	}

	[Fact]
	public void CInTheEasterEggSpeedsTheHeroUntilTheNextLoad() {
		Run("Island", "");
		Put("Player", 0f, 5f);
		Lines("", "C");
		// Run does not reset TopMove.mySpeed, so this checks that a load alone brings it back to
		// 100.
		Assert.Equal(1000f, TopMove.mySpeed);
		Lines("call LevelChange Island");
		Assert.Equal(100f, TopMove.mySpeed);
	}

	[Fact]
	public void MudSlowsTheHero() {
		Run("Island", "");
		Put("Player", 0f, -5f);
		Lines("");
		Assert.True(TopMove.isSlow);
	}

	[Fact]
	public void MenuButtonsLoadTheirSceneOrQuit() {
		Assert.Contains("load Splashy", Run("MainMenu", "call LevelChange Splashy"));
		Assert.Contains("quit", Run("MainMenu", "call LevelChange exit"));
	}

	[Fact]
	public void TheDoorAndTheCaveMouthLeadIntoTheCave() {
		foreach (float x in new[] { 171f, -10f }) {
			Run("Island", "");
			Put("Player", x, 0f);
			Assert.Contains("load Cave", Lines(""));
		}
	}

	[Fact]
	public void BackFromTheCaveTheHeroStandsAtItsMouth() {
		Run("Cave", "");
		Assert.True(GameObject.Find("Wall").GetComponent<BoxCollider2D>().isTrigger);
		Put("Player", -8f, 0f);
		Assert.Contains("load Island", Lines(""));
		Assert.Equal(168f, At("Player").x);
	}

	[Fact]
	public void TheCameraFollowsTheShipElseTheHero() {
		Run("Splashy", "");
		// In the ship scene the camera is expected 15 above the ship at the origin. On the island
		// it sits on the hero after one frame.
		Assert.Equal((0f, 15f), (At("Main Camera").x, At("Main Camera").y));
		Run("Island", "");
		Put("Player", 3f, 4f);
		Lines("");
		Assert.Equal((3f, 4f), (At("Main Camera").x, At("Main Camera").y));
	}

	[Fact]
	public void SpaceStartsTheShipRun() {
		Run("Splashy", "Space");
		Assert.True(ShipMovement.goShip);
		Assert.Null(GameObject.Find("Intro"));
		Assert.Null(GameObject.Find("Space"));
		Assert.NotNull(GameObject.Find("Generator"));
	}

	[Fact]
	public void TheGoingShipMovesUpAndSidewaysAndSpeedsUp() {
		Run("Splashy", "Space", "20 RightArrow");
		Assert.True(At("Ship").x > 0f);
		Lines("40 LeftArrow", "100");
		Assert.True(At("Ship").x < 0f && At("Ship").y > 0f);
		Assert.Equal(10.009f, GameObject.Find("Ship").GetComponent<ShipMovement>().speed, 4);
	}

	[Fact]
	public void TheGeneratorSpawnsThirteenScyllaAfterEachLoad() {
		// Run does not reset Generate.going, so it is set back here.
		Generate.going = false;
		var shown = Run("Splashy", "Space", "100", "show Scylla").Where(l => l.StartsWith("Scylla")).Select(l => l.Split(' ')).ToList();
		// Enumerable.Range(2, 13) gives 2 to 14, so 13 copies are expected at y 140, 210 … 980,
		// each with an x between -0.1 and 0.
		Assert.Equal(Enumerable.Range(2, 13).Select(k => (70 * k).ToString("F2")), shown.Select(w => w[2]));
		Assert.All(shown, w => Assert.InRange(float.Parse(w[1]), -0.1f, 0f));
	}

	[Theory]
	[InlineData(0f, 140f, "scyllaDeath", "Space", "load Splashy")]
	[InlineData(6f, 300f, "charibdisDeath", "M", "load MainMenu")]
	[InlineData(-8f, 500f, "wallDeath", "Space", "load Splashy")]
	[InlineData(0f, 1000f, "finishThing", "M", "load MainMenu")]
	public void TheShipStopsOnWhatEndsTheRun(float x, float y, string picture, string key, string load) {
		// Each case puts the ship on one end that Splashy builds: the first Scylla copy at y 140,
		// Charybdis at (6, 300), the left Rocks at x -8, or the Finish at y 1000.
		Run("Splashy", "Space", "20");
		int monsters = Host.objects.Count(o => o.name == "Scylla(Clone)");
		var ship = Put("Ship", x, y);
		Shows(Lines("", "20"), "texture scroll", "texture retryThing", "texture " + picture);
		// A false rigidbody2D means the ship's Rigidbody2D was destroyed. The unchanged Scylla
		// count below shows that spawning stopped.
		Assert.False(ship.GetComponent<ShipMovement>().enabled || ship.rigidbody2D || Generate.going);
		Assert.Equal(monsters, Host.objects.Count(o => o.name == "Scylla(Clone)"));
		Assert.Contains(load, Lines(key));
	}

	[Fact]
	public void TheRamFlipsItsSpriteEveryHalfSecond() {
		Run("Island", "");
		Assert.EndsWith(" s1", Lines("show Ram")[0]);
		// 25 frames of 0.02 s make half a second.
		Assert.EndsWith(" s2", Lines("25", "show Ram")[0]);
		Assert.EndsWith(" s1", Lines("26", "show Ram")[0]);
	}

	[Fact]
	public void TheRamWandersEveryWay() {
		Run("Island", "");
		var steps = new HashSet<float>[] { new HashSet<float>(), new HashSet<float>() };
		// There are forty samples of 200 frames each, and each axis must show exactly the rounded
		// steps -2, 0 and 2.
		for (int k = 0; k < 40; k++) {
			var before = At("Ram");
			Lines("200");
			steps[0].Add((float)System.Math.Round(At("Ram").x - before.x));
			steps[1].Add((float)System.Math.Round(At("Ram").y - before.y));
		}
		Assert.All(steps, s => Assert.Equal(new[] { -2f, 0f, 2f }, s.OrderBy(d => d)));
	}

	[Fact]
	public void PlayBamPlaysTheBamSound() {
		Assert.Contains("sound bam", Run("MainMenu", "call playBam"));
	}

	[Fact]
	public void AnArrowThatMissesIsGoneTwoSecondsAfterItWasShot() {
		// The mouse at the top centre sends the arrow up, away from the Wall and the Cyclops. 99
		// frames after the shot are 1.98 s, under the 2 s that DestroyAfter is given.
		Run("Cave", "mouse 480 600", "Mouse0");
		var arrow = Newest("Arrow(Clone)");
		Lines("99");
		Assert.True(arrow);
		Lines("2");
		Assert.False(arrow);
	}

	[Fact]
	public void WhatLeavesTheBoundsIsDestroyed() {
		Run("Cave", "");
		Put("Player", 150f, 0f);
		Lines("");
		Assert.Null(GameObject.Find("Player"));
	}

	[Fact]
	public void TheRangeShowsWhileTheHeroIsInIt() {
		Run("Cave", "");
		// The hero at x 6 overlaps CyclopsRange and at the origin does not. Find sees only active
		// objects.
		Put("Player", 6f, 0f);
		Lines("");
		Assert.NotNull(GameObject.Find("Range"));
		Put("Player", 0f, 0f);
		Lines("");
		Assert.Null(GameObject.Find("Range"));
	}
}
