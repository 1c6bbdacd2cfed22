/*
 * Drives whole races through the Play helpers and checks what the car, HUD, log and saved
 * preferences show afterwards. Each test starts a run with Race(), or with Start() and seeded
 * preference pairs followed by menu taps. It then feeds held keys, waits and button presses
 * through Do and Tap. Results are read from the car's transform, from the HUD through Metres,
 * Coins, Shows and At, from Engine.log and from PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class RaceTests
{
	/// <summary>
	/// Evaluated on each access, so after a restart or scene load it finds the current car rather
	/// than one from an earlier scene.
	/// </summary>
	static Transform Car => Engine.Find<CarControllerV2>().transform;

	[Fact]
	public void GasDrivesForwardAndTheHudCountsItReversingAddsNothing()
	{
		Race();
		// Reversing from the start takes the car to negative x while the metre count stays at 0,
		// so only forward distance is counted.
		Do("hold DownArrow 100");
		Assert.True(Car.position.x < 0);
		Assert.Equal(0, Metres);
		Do("hold UpArrow 300");
		Assert.True(Metres > 30);
		Assert.True(Car.position.x > 50);
	}

	[Fact]
	public void ALevelBoughtOnTheUpgradesScreenCoversMoreGroundInTheSameTime()
	{
		Race();
		Do("hold UpArrow 300");
		// Distance reached with no upgrades, the baseline for the same 300-step hold after one
		// level is bought.
		int before = Metres;
		Start(("choiceLanguage", 1), ("PlayerCoin", 100));
		Do("Continue", "Upgrades");
		// The third clear button on the upgrades screen offers engine power, and its 5-coin price
		// fits in the 100 seeded coins.
		Tap("clearButton", 3);
		Do("Yes", "Play", "hold UpArrow 300");
		Assert.Equal("track_1", Engine.level);
		Assert.True(Metres > before);
	}

	[Fact]
	public void PassingTheTargetPaysTheBonusOnceAndTheTeleportLeadsOn()
	{
		Race();
		Do("hold UpArrow 1110");
		// Passing the target adds 20 coins on top of those picked up on the way, which coinLevel
		// holds.
		Assert.Equal(interfaceRace.coinLevel + 20, Coins);
		Assert.True(Shows("Bonus for distance 20 coins!"));
		Assert.EndsWith("m/400m", At(346));
		Assert.True(Car.position.x > 900);
		// Another 200 steps past the target: the message is gone and the total is unchanged, so
		// the bonus is paid once.
		Do("hold UpArrow 200");
		Assert.False(Shows("Bonus for distance 20 coins!"));
		Assert.Equal(interfaceRace.coinLevel + 20, Coins);
		Assert.Equal(2, PlayerPrefs.GetInt("DisLvl1"));
	}

	[Fact]
	public void FuelBurnsDownAndTheCanAheadRefillsItThenLiftsAndGoes()
	{
		Race();
		Do("hold UpArrow 300");
		// Width of the drawn fuel bar after 300 steps of gas; below 175 shows fuel was burnt, and
		// it is compared again after the pickup.
		float bar = Engine.drawn.First(c => c.style == "poloskaFuel").rect.width;
		Assert.True(bar < 175);
		Assert.Matches("^[0-9]+m$", At(142));
		Do("hold UpArrow 140");
		Assert.Contains("sound: oil", Engine.log);
		// Single also fails unless exactly one object is tagged oil.
		GameObject can = GameObject.FindGameObjectsWithTag("oil").Single();
		Assert.True(Engine.drawn.First(c => c.style == "poloskaFuel").rect.width > bar);
		// After pickup the can rises above y 5 and is then destroyed.
		Do("wait 25");
		Assert.True(can.transform.position.y > 5);
		Do("wait 30");
		Assert.True(can == null);
		Assert.Null(At(142));
	}

	[Fact]
	public void CoinsFallOnlyWhereTheRayMeetsTheTrackAndNeverMoreThanKolCoin()
	{
		Race();
		// Destroying the first track segment leaves the ray over that stretch with nothing to hit.
		Object.Destroy(GameObject.FindGameObjectsWithTag("track").First());
		Do("wait 100");
		GameObject[] coins = GameObject.FindGameObjectsWithTag("coin");
		Assert.Equal(20, coins.Length);
		// Two fall before the segment goes at the end of the frame.
		Assert.Equal(2, coins.Count(c => c.transform.position.x < 950));
		// Every coin that falls rests at y 0.
		Assert.All(coins, c => Assert.Equal(0, c.transform.position.y));
	}

	[Fact]
	public void OutOfFuelTheRunEndsWithTheRecordSavedForThisTrackAndCar()
	{
		Race();
		// This hold ends before the out-of-gas message, which appears only after 250 more steps of
		// waiting.
		Do("hold UpArrow 2950");
		Assert.False(Shows("Ran out of gas!"));
		Do("wait 250");
		Assert.True(Shows("Ran out of gas!"));
		Do("wait 100");
		int metres = Metres;
		Assert.True(Shows("Coins: " + interfaceRace.coinLevel) && interfaceRace.coinLevel > 0);
		Assert.True(Shows("Distanse: " + metres) && Shows("NEW RECORD!"));
		// Bonuses are 20, 30 and 40 coins, one per full 200 m; for 450 m, 450 / 200 = 2 gives 20 +
		// 30 = 50 on top of the collected coins.
		Assert.Equal(interfaceRace.coinLevel + new[] { 20, 30, 40 }.Take(metres / 200).Sum(), Coins);
		Do("UPGRADES", "Track");
		Assert.True(Shows("Best " + metres + " m."));
		// The record key names the track and then the car, so the other pairs stay at 0.
		Assert.Equal(0, PlayerPrefs.GetFloat("recordDistanse_1_1") + PlayerPrefs.GetFloat("recordDistanse_2_0"));
	}

	[Fact]
	public void RefuellingWithinTheFiveSecondsKeepsTheRunGoing()
	{
		Race();
		// With a faster burn the tank empties early; placing the car at x 200 keeps the run alive
		// for 200 more steps, and the message appears within the next 160.
		Engine.Find<CarControllerV2>().fuelPerSecond = 25;
		Do("wait 300");
		Assert.False(Shows("Ran out of gas!"));
		Car.position = new Vector3(200, 1, 0);
		Do("wait 200");
		Assert.False(Shows("Ran out of gas!"));
		Do("wait 160");
		Assert.True(Shows("Ran out of gas!"));
	}

	[Fact]
	public void TippedOverTheCarCrashesPauseIsRefusedAndTheResultsLeadOn()
	{
		// Car 1 and track 2 are owned; after Continue, the tap on the "Best 0 m." button with
		// index 1 opens track 2, as the later level check confirms.
		Start(("choiceLanguage", 1), ("indexCar", 1), ("BuyCar_1", 1), ("BuyMap_2", 1));
		Do("Continue");
		Tap("Best 0 m.", 1);
		Do("hold UpArrow 100", "hold LeftArrow 100");
		Assert.True(Shows("Crashed!"));
		Do("clearButton");
		// After a crash the pause button brings up no Resume.
		Assert.False(Shows("Resume"));
		Do("wait 350");
		Assert.True(Shows("RESTART") && Shows("NEW RECORD!"));
		// Record for track 2 with car 1.
		Assert.Equal(Metres, PlayerPrefs.GetFloat("recordDistanse_2_1"));
		Do("RESTART");
		Assert.Equal("track_2", Engine.level);
		Assert.Equal(0, Metres);
		Do("hold LeftArrow 100", "wait 350", "UPGRADES");
		Assert.Equal("upgrades", Engine.level);
	}

	[Fact]
	public void PauseStopsTheRaceUntilResumeAndOffersRestartUpgradesAndMoreGames()
	{
		Race();
		Do("hold UpArrow 100", "clearButton");
		Assert.True(Shows("Resume") && Shows("Restart") && Shows("Upgrades") && Shows("More games"));
		float x = Car.position.x;
		Do("hold UpArrow 100");
		// Holding gas while paused leaves x exactly unchanged.
		Assert.Equal(x, Car.position.x);
		Do("Resume", "hold UpArrow 10");
		Assert.True(Car.position.x > x);
		Do("clearButton", "More games");
		Assert.Contains(Engine.log, l => l.StartsWith("url: https://play.google.com/store/apps/developer?id="));
		Do("clearButton", "Restart");
		// Two loads of track_1: the race start and the restart.
		Assert.Equal(2, Engine.log.Count(l => l == "scene: track_1"));
		Do("clearButton", "Upgrades");
		Assert.Equal("upgrades", Engine.level);
		// Leaving from the pause menu puts the time scale back to 1.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ThePlatformMovesUpAndDownAndACanComesEveryThreeHundredSeconds()
	{
		Race();
		Transform platform = Engine.Find<movePointTrack>().transform;
		Do("wait 150");
		// The platform is at y 11 after 150 steps and back at 5 after 300, both to one decimal
		// place.
		Assert.Equal(11, platform.position.y, 1);
		Do("wait 150");
		Assert.Equal(5, platform.position.y, 1);
		// After 14975 waited steps there is no can; by 15025 there is exactly one.
		Do("wait 14675");
		Assert.Empty(GameObject.FindGameObjectsWithTag("oil"));
		Do("wait 50");
		Assert.Single(GameObject.FindGameObjectsWithTag("oil"));
	}
}
