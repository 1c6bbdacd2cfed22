/*
 * Walks the menu screens (garage, track select, upgrades and options) and checks navigation,
 * purchases, prices and what Engine.log records. Tests seed preferences through Start, and the
 * English pair selects the language so the picker is skipped. Buttons are pressed by their text
 * through Do, or by text plus an index through Tap. Coins and prefs are then read back. Purchases
 * are checked on both sides of the price: with enough coins the price is taken and the ownership
 * flag saved, while one coin short leaves coins, flags and the dialog as they were.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class ScreenTests
{
	/// <summary>
	/// Seeds choiceLanguage as 1, which these tests use to begin in English.
	/// </summary>
	static readonly (string, int) English = ("choiceLanguage", 1);

	[Fact]
	public void LanguagePickerIsGoneOnceChosenAlsoAfterARestart()
	{
		// A fresh file name per run, so the saved choice can only come from this test.
		string file = Path.Combine(Path.GetTempPath(), "prefs-" + System.Guid.NewGuid());
		Start();
		// Prefs are opened on the file after Start; opening the same file again below reloads what
		// the first session saved, as a restart would.
		PlayerPrefs.Open(file);
		Engine.Start("garag");
		Assert.True(Shows("English") && Shows("Русский"));
		Assert.False(Shows("Continue"));
		Do("Русский");
		Assert.False(Shows("English"));
		Assert.True(Shows("Машины"));

		PlayerPrefs.Open(file);
		Engine.Start("garag");
		File.Delete(file);
		Assert.False(Shows("Русский"));
		Assert.True(Shows("Продолжить"));
	}

	[Fact]
	public void NextAndBackBrowseTheCarsWrappingAtBothEnds()
	{
		Start(English);
		GameObject[] cars = Engine.Find<garag>().Cars;
		Do("CarBack");
		// Back from the first car wraps to the fifth and last, which costs 1500.
		Assert.Equal(new[] { false, false, false, false, true }, cars.Select(c => c.activeSelf));
		Assert.True(Shows("Cost 1500 coins"));
		Do("CarNext");
		Assert.True(cars[0].activeSelf);
		Do("CarNext");
		Assert.True(cars[1].activeSelf);
		// The index moved to is saved.
		Assert.Equal(1, PlayerPrefs.GetInt("indexCar"));
	}

	[Fact]
	public void BuyingTheShownCarTakesItsPrice()
	{
		Start(English, ("PlayerCoin", 1000));
		Do("CarNext", "Buy");
		Assert.True(Shows("Buy car for 300 coins?"));
		Do("Yes");
		// 1000 - 300 = 700, and once the car is owned the Buy button is no longer drawn.
		Assert.Equal(700, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("BuyCar_1"));
		Assert.False(Shows("Buy"));
	}

	[Fact]
	public void WithTooFewCoinsYesBuysNothingAndNoCloses()
	{
		// 299 is one coin short of the 300 price.
		Start(English, ("PlayerCoin", 299));
		Do("CarNext", "Buy", "Yes");
		Assert.Equal(299, Coins);
		Assert.Equal(0, PlayerPrefs.GetInt("BuyCar_1"));
		Assert.True(Shows("Buy car for 300 coins?"));
		Do("No");
		Assert.False(Shows("Buy car for 300 coins?"));
		Assert.True(Shows("Cost 300 coins"));
	}

	[Fact]
	public void ContinueLeavesOnlyWithAnOwnedCarTheFirstBeingFree()
	{
		Start(English);
		// Car 1 is not owned, so Continue stays in the garage; car 0 needs no purchase, and
		// BuyCar_0 reads 1 afterwards.
		Do("CarNext", "Continue");
		Assert.Equal("garag", Engine.level);
		Do("CarBack", "Continue");
		Assert.Equal("selectMap", Engine.level);
		Assert.Equal(1, PlayerPrefs.GetInt("BuyCar_0"));
	}

	[Theory]
	[InlineData]
	[InlineData("Continue")]
	[InlineData("Continue", "Upgrades")]
	public void OptionsSwitchTheSoundOffForRealAndTheLanguage(params string[] path)
	{
		// Runs from the garage, the track screen and the upgrades screen, and in each the clear
		// button opens the options.
		Start(English);
		Do(path);
		Do("clearButton", "Sound - ON");
		// The flag is 1 after switching to off, and no click sound is logged for the next press.
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Engine.log.Clear();
		Do("Language - English");
		Assert.DoesNotContain("sound: click", Engine.log);
		// One toggle from English relabels the options in Russian, with sound still off.
		Assert.True(Shows("Язык - Русский") && Shows("Звук - Выкл."));
		Do("Закрыть");
		Assert.False(Shows("Язык - Русский"));
	}

	[Theory]
	[InlineData]
	[InlineData("Continue")]
	[InlineData("Continue", "Upgrades")]
	public void ShareAndTweetOpenTheirLinks(params string[] path)
	{
		Start(English);
		Do(path);
		// The first and second clear buttons on each screen open the share and tweet links.
		Tap("clearButton", 1);
		Tap("clearButton", 2);
		Assert.Contains(Engine.log, l => l.StartsWith("url: http://vk.com/share.php?url=https://play.google.com/") && l.Contains("&title="));
		Assert.Contains(Engine.log, l => l.StartsWith("url: http://twitter.com/intent/tweet?text=Reaches+the+top+of+the+machines%2C+starting")
			&& l.Contains("&url=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3D") && l.EndsWith("&lang=en"));
	}

	[Fact]
	public void RatingAndMoreGamesOpenTheStoreAndEscapeQuits()
	{
		Start(English);
		Do("rating", "More Games");
		Assert.Contains(Engine.log, l => l.StartsWith("url: https://play.google.com/store/apps/details?id="));
		Assert.Contains(Engine.log, l => l.StartsWith("url: https://play.google.com/store/apps/developer?id="));
		// Run returns false once Escape is held, and quit is logged.
		Assert.False(Commands.Run("hold Escape 1"));
		Assert.Contains("quit", Engine.log);
	}

	[Fact]
	public void TrackScreenShowsCoinsAndTheChosenCarsBestAndOpensTrackOne()
	{
		Start(English, ("PlayerCoin", 50), ("indexCar", 2), ("BuyCar_2", 1));
		// Records exist on track 1 for car 2 and car 0; only the chosen car's 120 is shown.
		PlayerPrefs.SetFloat("recordDistanse_1_2", 120);
		PlayerPrefs.SetFloat("recordDistanse_1_0", 99);
		Do("Continue");
		Assert.True(Shows("50") && Shows("Best 120 m."));
		Engine.Control track = Engine.drawn.First(c => c.text == "Best 120 m.");
		// Clicks just inside the button's top-left corner, then takes one Step so the loading text
		// is drawn.
		Engine.Click(track.rect.x + 1, track.rect.y + 1);
		Engine.Step();
		Assert.True(Shows("Loading..."));
		Assert.Equal(1, PlayerPrefs.GetInt("indexMap"));
		Assert.Equal("track_1", Engine.level);
		Assert.Contains("ad: banner hidden", Engine.log);
	}

	[Fact]
	public void UnlockingATrackTakesItsPriceAndOpensIt()
	{
		Start(English, ("PlayerCoin", 500));
		// The first locked track is track 2 at 200 coins: 500 - 200 = 300.
		Do("Continue", "Locked");
		Assert.True(Shows("Unlock for 200 coins?"));
		Do("Yes");
		Assert.Equal(300, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("BuyMap_2"));
		Tap("Best 0 m.", 1);
		Assert.Equal("track_2", Engine.level);
	}

	[Fact]
	public void UnlockingWithTooFewCoinsDoesNothing()
	{
		Start(English, ("PlayerCoin", 399));
		Do("Continue");
		// The second locked track is track 3, priced at 400, one coin more than the 399 held.
		Tap("Locked", 1);
		Do("Yes");
		Assert.Equal(399, Coins);
		Assert.Equal(0, PlayerPrefs.GetInt("BuyMap_3"));
		Assert.True(Shows("Unlock for 400 coins?"));
	}

	[Fact]
	public void TrackScreenLeadsToUpgradesAndBackToTheGarageAfterTheInterstitial()
	{
		Start(English);
		Do("Continue", "Upgrades");
		Assert.Equal("upgrades", Engine.level);
		Do("Track");
		Assert.Equal("selectMap", Engine.level);
		Engine.log.Clear();
		Do("Vehicles");
		// Click sound first, then the interstitial, then the scene load.
		Assert.Equal(new[] { "sound: click", "ad: interstitial shown", "scene: garag" }, Engine.log.Take(3));
	}

	[Fact]
	public void BuyingAnUpgradeLevelTakesItsPrice()
	{
		Start(English, ("PlayerCoin", 100));
		Do("Continue", "Upgrades");
		// Engine power starts at 0 of 6 for 5 coins; buying one level leaves 95 and raises the
		// next price to 10.
		Assert.True(Shows("Level 0/6") && Shows("Cost 5 coin"));
		Tap("clearButton", 3);
		Assert.True(Shows("Buy engine power for 5 coins?"));
		Do("Yes");
		Assert.Equal(95, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("enginePower0"));
		Assert.True(Shows("Level 1/6") && Shows("Cost 10 coin"));
	}

	[Fact]
	public void CapsAndPricesFollowTheCarAndASlotAtItsCapOpensNoDialog()
	{
		// Caps and prices depend on the car: with car 4, one slot shows 0/11 at 25 coins, and the
		// seeded max speed shows 10/10 and Maximum.
		Start(English, ("PlayerCoin", 100), ("indexCar", 4), ("BuyCar_4", 1), ("maxSpeed4", 10));
		Do("Continue", "Upgrades");
		Assert.True(Shows("Level 0/11") && Shows("Cost 25 coin") && Shows("Level 10/10") && Shows("Maximum"));
		// The fourth clear button is the capped slot; tapping it opens no buy dialog and takes no
		// coins.
		Tap("clearButton", 4);
		Assert.DoesNotContain(Engine.drawn, c => c.text.StartsWith("Buy"));
		Assert.Equal(100, Coins);
	}

	[Fact]
	public void UpgradeWithTooFewCoinsDoesNothing()
	{
		Start(English, ("PlayerCoin", 4));
		Do("Continue", "Upgrades");
		Tap("clearButton", 3);
		Do("Yes");
		Assert.Equal(4, Coins);
		Assert.Equal(0, PlayerPrefs.GetInt("enginePower0"));
		Assert.True(Shows("Buy engine power for 5 coins?"));
	}

	[Fact]
	public void PlayOpensTheChosenTrackOrTrackOneWhenNoneWasChosen()
	{
		Start(English);
		Do("Continue", "Upgrades", "Play");
		Assert.Equal("track_1", Engine.level);
		// With no indexMap saved, loading track_0 fails and is logged as an error, and track_1
		// opens.
		Assert.Contains("error: level 'track_0' is not in the build", Engine.log);
		Start(English, ("indexMap", 3));
		Do("Continue", "Upgrades", "Play");
		Assert.Equal("track_3", Engine.level);
	}

	[Fact]
	public void EachScreenCallsTheAdPlugin()
	{
		Start(English);
		Do("Continue", "Best 0 m.");
		// Every scene load is followed by interstitial loaded; menu screens also show the banner,
		// and leaving for a track hides it before the load.
		Assert.Equal(new[] { "scene: garag", "ad: interstitial loaded", "ad: banner shown", "sound: click", "scene: selectMap", "ad: interstitial loaded", "ad: banner shown", "sound: click", "ad: banner hidden", "scene: track_1", "ad: interstitial loaded" }, Engine.log);
		Assert.False(AdmobAd.Instance().bannerShown);
	}
}
