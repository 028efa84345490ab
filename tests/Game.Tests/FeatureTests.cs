/*
 * Checks the game's side features in a launched scene: the language taken from the device, kept in
 * PlayerPrefs and switched by button; bot names and the team points they show; the tutorial pages;
 * the sprite animation; loading and saving in each save format; ads; Play Games sign-in with the
 * leaderboard coins; and the more-games link. Sign-in tests set fields on the shared static
 * PlayGamesPlatform.Instance, so its score and cancel flag persist from one launch to the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GooglePlayGames;
using SaveGameFree;
using UnityEngine;
using Xunit;
using static Table;

public class FeatureTests
{
	static LanguageManager language
	{
		get { return LanguageManager.instance; }
	}

	static string[] BotNames()
	{
		return AINameGenerator.instance.ai_Names.Select(n => n.text).ToArray();
	}

	[Fact]
	public void TheDeviceLanguageIsTakenFirstRestoredLaterAndSwitchedByItsButton()
	{
		// The stub maps LANG by its first two letters, so "de_DE.UTF-8" gives German.
		Launch(lang: "de_DE.UTF-8");
		Assert.Equal("Bestellen", language.textsToChange[0].text);
		Assert.Equal("Passe", language.statusTexts[1]);
		Assert.Equal("Trumpf: Karo", language.trumpTxt[0]);
		Assert.Equal("German", PlayerPrefs.GetString("SelectedLanguage"));

		// The language saved on the first launch wins over the Spanish device language.
		Relaunch("es_ES.UTF-8");
		Assert.Equal(LanguageManager.Languages.German, language.selectedLanguage);
		Assert.Equal("Spielanleitung", language.textsToChange[4].text);
		// Only the first word of each bot name is its name; the second is its team's points.
		Assert.All(BotNames(), n => Assert.Contains(n.Split(' ')[0], AINameGenerator.instance.ger_names));

		// The Turkish button switches the texts and draws the bot names from the names list.
		PlayerLoop.Click("Turkish");
		Assert.Equal("Koz yap", language.textsToChange[0].text);
		Assert.Equal("Koz: Maça", language.trumpTxt[3]);
		Assert.Equal("Yalnız", language.statusTexts[3]);
		Assert.All(BotNames(), n => Assert.Contains(n.Split(' ')[0], AINameGenerator.instance.names));
	}

	[Fact]
	public void ThreeDifferentBotNamesCarryTheirTeamsPointsAndAreSaved()
	{
		Launch();
		game.teamPoints = new[] { 3, 7 };
		PlayerLoop.Click("English");
		string[] names = BotNames();
		Assert.Equal(3, names.Select(n => n.Split(' ')[0]).Distinct().Count());
		Assert.All(names, n => Assert.Contains(n.Split(' ')[0], AINameGenerator.instance.eng_Names));
		// With teamPoints {3, 7}, bots 1 and 3 show the opponents' 7 and the partner, bot 2, shows
		// 3.
		Assert.Equal(new[] { "7", "3", "7" }, names.Select(n => n.Split(' ')[1]));
		// Each shown name is also saved under Bot_1_Name to Bot_3_Name.
		Assert.Equal(names, new[] { 1, 2, 3 }.Select(i => PlayerPrefs.GetString("Bot_" + i + "_Name")));
		Assert.Equal(1, PlayerPrefs.GetInt("BotNames"));
	}

	[Fact]
	public void TheTutorialPagesThroughTheSuitsToTheScorePanel()
	{
		Launch(lang: "es_ES");
		PlayerLoop.Click("Help");
		GameObject panel = TutorialScript.instance.ScorePanel.transform.parent.gameObject;
		Assert.True(panel.activeSelf);
		string[] suits = { "D", "C", "H", "S" };
		string[] trumps = { "DIAMANTES - J", "CLUBS - J", "COPAS - J", "ESPADAS - J" };
		for (int suit = 0; suit < 4; suit++)
		{
			PlayerLoop.Click("NextButtonTutorial");
			string s = suits[suit];
			// Each page lists the suit's J, then the J of the same-colour suit (index + 2 mod 4),
			// then A, K, Q, 10 and 9. For diamonds (0) that is JD, JH, AD, KD, QD, 10D, 9D.
			Assert.Equal(new[] { "J" + s, "J" + suits[(suit + 2) % 4], "A" + s, "K" + s, "Q" + s, "10" + s, "9" + s }, TutorialScript.instance.cardImages.Select(i => i.sprite.name));
			Assert.Equal(new[] { trumps[suit], trumps[(suit + 2) % 4] }, TutorialScript.instance.tutoTexts.Skip(1).Select(t => t.text));
		}
		Assert.Equal("Si el triunfo es espadas...", TutorialScript.instance.tutoTexts[0].text);
		float turned = TutorialScript.instance.circle1.localEulerAngles.z;
		Run(0.5f);
		// 0.5 s is 25 frames of 0.02 s, in which the circle turns about 30 degrees.
		Assert.InRange(TutorialScript.instance.circle1.localEulerAngles.z - turned, 29f, 32f);
		PlayerLoop.Click("NextButtonTutorial");
		Assert.True(TutorialScript.instance.ScorePanel.activeSelf);
		Assert.False(TutorialScript.instance.firstpage.gameObject.activeSelf);
		PlayerLoop.Click("PlayButton");
		Assert.False(panel.activeSelf);
	}

	[Fact]
	public void TheSpriteAnimationStepsThroughItsFrames()
	{
		Launch();
		SpriteAnimator animator = UnityEngine.Object.FindObjectOfType<SpriteAnimator>();
		List<string> shown = new List<string>();
		for (int frame = 0; frame < 20; frame++)
		{
			PlayerLoop.Frame();
			string name = animator.childImage.sprite?.name;
			// A sprite is recorded only when it changes, so each frame of the animation counts
			// once however many game frames it is shown for.
			if (name != null && (shown.Count == 0 || shown[^1] != name)) shown.Add(name);
		}
		Assert.Equal(new[] { "Frame0", "Frame1", "Frame2", "Frame3", "Frame0" }, shown.Take(5));
	}

	[Fact]
	public void GamesDatasLoadsWhatSaverSavedAndIsFreshWhereNothingWasOrItCannotBeRead()
	{
		// With no saved file, the data stays at its default of 0 and nothing is reported as
		// loaded.
		string log = Output(() => Launch(), true);
		Assert.Equal(0, UnityEngine.Object.FindObjectOfType<GamesDatas>().demoData.cardCount);
		Assert.DoesNotContain("Loaded", log);

		Saver.Initialize(FormatType.JSON);
		Saver.Save(new GameData { cardCount = 7 }, "gameData");
		string saved = File.ReadAllText(Path.Combine(Application.persistentDataPath, "gameData"));
		// The JSON format writes the JSON text encoded in Base64.
		Assert.Equal("{\"cardCount\":7}", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(saved)));
		log = Output(() => Relaunch(), true);
		Assert.Equal(7, UnityEngine.Object.FindObjectOfType<GamesDatas>().demoData.cardCount);
		Assert.Contains("Loaded Successfully: [GameData] card Count: 7", log);

		// Plain JSON is not valid Base64, so decoding it throws a FormatException and the data
		// stays fresh.
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "gameData"), "{\"cardCount\":7}");
		log = Output(() => Relaunch(), true);
		Assert.Equal(0, UnityEngine.Object.FindObjectOfType<GamesDatas>().demoData.cardCount);
		Assert.Contains("FormatException", log);
		Assert.DoesNotContain("Loaded", log);
	}

	[Fact]
	public void EachSaveFormatReadsBackWhatItWrote()
	{
		// A fresh temporary folder keeps these files apart from other tests. cardCount 5 + format
		// differs for each format, so reading back another format's file would fail the check.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		foreach (FormatType format in Enum.GetValues<FormatType>())
		{
			Saver.Initialize(format);
			Saver.Save(new GameData { cardCount = 5 + (int)format }, "data" + format);
			Assert.Equal(5 + (int)format, Saver.Load<GameData>("data" + format).cardCount);
		}
	}

	[Fact]
	public void AdsShowTheBannerHideItAndShowInterstitials()
	{
		string shown = Output(() =>
		{
			Launch();
			AdManager.instance.HideBanner();
			AdManager.instance.ShowInterstitial();
		});
		// Launch shows the banner; the later calls hide it and show an interstitial.
		Assert.Equal(new[] { "Ad shown: banner YOUR_ADMOB_BANNER_AD_UNIT_ID", "Ad hidden: banner YOUR_ADMOB_BANNER_AD_UNIT_ID", "Ad shown: interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID" }, shown.Split('\n', StringSplitOptions.RemoveEmptyEntries));
		shown = Output(() =>
		{
			AdManager.instance.RequestBanner();
			AdManager.instance.RequestInterstitial();
		});
		Assert.Equal(new[] { "Ad shown: banner YOUR_ADMOB_BANNER_AD_UNIT_ID", "Ad shown: interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID" }, shown.Split('\n', StringSplitOptions.RemoveEmptyEntries));
	}

	static bool[] SignInState()
	{
		GameService service = UnityEngine.Object.FindObjectOfType<GameService>();
		return new[] { service.signInButton, service.signInButton1, service.leaderboardButton, service.leaderboardButton1 }.Select(b => b.activeSelf).ToArray();
	}

	[Fact]
	public void SigningInShowsTheLeaderboardAndTheCoinsAndIsSilentLater()
	{
		// The stub returns this stored score as the player's leaderboard score.
		PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID"] = 250;
		Launch();
		Assert.Equal(new[] { true, true, false, false }, SignInState());
		PlayGamesPlatform.Instance.cancelSignIn = true;
		// A cancelled sign-in leaves the sign-in buttons shown and the leaderboard buttons hidden.
		PlayerLoop.Click("SignIn");
		Assert.Equal(new[] { true, true, false, false }, SignInState());
		PlayGamesPlatform.Instance.cancelSignIn = false;
		PlayerLoop.Click("SignIn");
		Assert.Equal(new[] { false, false, true, true }, SignInState());
		Assert.True(game.isPlayerSignedIn);
		// The leaderboard score becomes the coin count on both coin texts and is saved as
		// TotalCoins.
		Assert.Equal(("250", "250", "250"), (game.coinText.text, game.coinText1.text, PlayerPrefs.GetString("TotalCoins")));

		// After a sign-in, a relaunch signs in silently and shows the leaderboard buttons again.
		Relaunch();
		Assert.Equal(new[] { false, false, true, true }, SignInState());
		Assert.Equal("250", game.coinText1.text);
		Assert.Equal("Leaderboard shown: YOUR_LEADERBOARD_ID\n", Output(() => PlayerLoop.Click("Leaderboard1")));

		// A cancelled silent sign-in shows the sign-in buttons again.
		PlayGamesPlatform.Instance.cancelSignIn = true;
		Relaunch();
		// Cleared right after the relaunch, since the instance is shared and later launches would
		// otherwise fail to sign in.
		PlayGamesPlatform.Instance.cancelSignIn = false;
		Assert.Equal(new[] { true, true, false, false }, SignInState());
	}

	[Fact]
	public void ALaterLaunchWithoutASignInHidesBothLeaderboardButtons()
	{
		Launch();
		// Neither launch signed in, so the relaunch keeps the sign-in buttons shown.
		Relaunch();
		Assert.Equal(new[] { true, true, false, false }, SignInState());
	}

	[Fact]
	public void MoreGamesOpensThePublishersPage()
	{
		Launch();
		Assert.Equal("OpenURL: http://publisher.example/more-games\n", Output(() => PlayerLoop.Click("MoreGames")));
	}
}
