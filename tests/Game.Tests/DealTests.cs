/*
 * Plays deals through the scene as the player would, by clicking buttons and stepping PlayerLoop
 * frames, after Launch builds the table and Rig fixes the turned-up card and the hands. The tests
 * check the bidding order for every dealer, an AI order-up with the dealer's pick-up and the
 * bowers, the scoring of a full deal, the follow-suit rule, and a game win with its fireworks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Table;

public class DealTests
{
	// Hands with which every AI seat passes in both rounds, the turned-up 9D offered.
	internal static readonly string[] weakHands = { "AD JD JC AC AH", "10D QD 9C 10C QC", "KD 9H 10H QH KH", "9S 10S QS KS KC" };

	[Fact]
	public void AllPassGivesEachSeatOneDecisionARoundForEveryDealerThenRedeals()
	{
		for (int dealer = 0; dealer < 4; dealer++)
		{
			string log = Output(() => Launch(dealer), true);
			Rig("9D", weakHands);
			// This card stays in seat 1's hand until the cards are gathered for a redeal, so its
			// parent turning null marks the end of the passed-out deal.
			Transform rigged = game.hands[1].GetChild(0);
			List<int>[] rounds = { new List<int>(), new List<int>(), new List<int>(), new List<int>() };
			log += Output(() =>
			{
				// The 5000-frame cap is 100 seconds on the 0.02 s clock, so a deal that never
				// redeals ends the loop instead of hanging.
				for (int frame = 0; rigged.parent != null && frame < 5000; frame++)
				{
					if (game.offerPanel.activeSelf || game.trumpPanel.activeSelf)
					{
						// The player is seat 0 and passes whenever a panel is up. choiceCount 1 to
						// 4 is round one and 5 to 8 is round two, so choiceCount 6 gives 6 − 1 =
						// 5, which falls in round two.
						rounds[0].Add(game.choiceCount - 1 < 4 ? 1 : game.choiceCount - 1 < 8 ? 2 : 0);
						PlayerLoop.Click("Pass");
					}
					PlayerLoop.Frame();
				}
			}, true);
			// The AI seats are read from their log lines, with the same split: a count below 5 is
			// round one, 5 to 8 is round two, and 9 or more is left out.
			foreach (Match decision in Regex.Matches(log, @"choiceCount = (\d+)\s+player = (\d+)"))
			{
				int count = int.Parse(decision.Groups[1].Value);
				if (count < 9) rounds[int.Parse(decision.Groups[2].Value)].Add(count < 5 ? 1 : 2);
			}
			// Each seat decided exactly once in round one, then once in round two.
			Assert.All(rounds, r => Assert.Equal(new[] { 1, 2 }, r));
			Assert.Null(rigged.parent);
			Assert.All(game.hands, hand => Assert.Equal(5, hand.childCount));
		}
	}

	[Fact]
	public void AnAIOrderingUpMakesTrumpWithBowersAndTheDealersPickUp()
	{
		Launch(0);
		Assert.All(game.hands, hand => Assert.Equal(5, hand.childCount));
		// 20 dealt cards plus the turned-up one give 21 names, so no card was dealt twice.
		Assert.Equal(21, game.hands.SelectMany(h => h.Cast<Transform>()).Append(game.offeredCard).Select(c => c.name).Distinct().Count());
		Assert.All(game.hands[1].Cast<Transform>(), card => Assert.Equal("Back", card.GetComponent<Image>().sprite.name));
		Rig("JD", "9S 10S QS KS AS", "9D 10D QD 9C 10C", "JH 9H 10H QH KH", "JC QC KC AC JS");
		Run(1.1f);
		Assert.Equal(1, game.game_trump);
		Assert.Equal("Trump: Diamonds", game.trumpText.text);
		Assert.Equal("Order up", game.DecisionTextPanel.transform.GetChild(1).GetComponent<Text>().text);
		Assert.Equal(1, game.makerPlayer);
		// Dealer seat 0 took the JD and dropped the 9S, the first card of its hand.
		Assert.Equal("JD 10S QS KS AS", Cards(game.hands[0]));
		// With diamonds trump, the JD is renumbered 16 as the top trump. Seat 2's JH becomes a
		// diamond numbered 15, just below it.
		Assert.Equal(16, game.hands[0].GetChild(0).GetComponent<Card>()._cardnumber);
		Card left = game.hands[2].GetChild(0).GetComponent<Card>();
		Assert.Equal((1, 15), (left.cardTypeNumber, left._cardnumber));
		Assert.False(game.deckHolder.activeSelf);
		// Seat 1, left of dealer 0, leads first.
		Assert.Equal(1, game.currentPlayer);
	}

	// The player holds the five top trumps, orders up and leads each trick.
	static void PlayerTakesAllFive()
	{
		// Diamonds are offered, so seat 0 holds both bowers and the three highest diamonds, and
		// each trick falls to the card it leads.
		Rig("9D", "JD JH AD KD QD", "9C 10C QC KC AC", "9H 10H QH KH AH", "9S 10S QS KS AS");
		PlayerLoop.Click("OrderUp");
		foreach (string card in new[] { "JD", "JH", "AD", "KD", "QD" })
		{
			PlayerLoop.RunUntilIdle();
			Assert.True(PlayerLoop.Click(card));
		}
	}

	[Fact]
	public void AWholeDealScoresTheMakersAndDealsTheNext()
	{
		Launch(3);
		PlayerTakesAllFive();
		Run(1f);
		Assert.Equal("4", game.TrickPointsText[0].text);
		while (game.dealer == 3) PlayerLoop.Frame();
		// Taking all five tricks as makers scores 2 for team 0.
		Assert.Equal(new[] { 2, 0 }, game.teamPoints);
		// Bot name i is seat i + 1, so name 1 is the partner in seat 2 and shows team 0's points.
		Assert.EndsWith(" 2", AINameGenerator.instance.ai_Names[1].text);
		Assert.EndsWith(" 0", AINameGenerator.instance.ai_Names[0].text);
		// The deal passes from seat 3 back to seat 0.
		Assert.Equal(0, game.dealer);
		Assert.All(game.hands, hand => Assert.Equal(5, hand.childCount));
	}

	[Fact]
	public void ACardThatDoesNotFollowSuitIsRefused()
	{
		Launch(0);
		Rig("AD", "9S 10S KD QH KH", "9D 10D QD 9C 10C", "9H 10H QS JS AH", "JC QC KC AC AS");
		PlayerLoop.RunUntilIdle();
		Assert.Equal("9D", game.firstThrowedCard.name);
		// Seat 1 led the 9D, so the 10S is refused while the player holds the KD.
		PlayerLoop.Click("10S");
		Assert.Equal(0, game.deskTweenPos[0].childCount);
		PlayerLoop.Click("KD");
		Assert.Equal("KD", Cards(game.deskTweenPos[0]));
	}

	[Fact]
	public void ATeamReachingTenWinsAndSetsOffTheFireworksAtEachWin()
	{
		Launch(3);
		// Seat 2 deals this hand, so that the player bids first in the hand after the win.
		game.dealer = 2;
		for (int win = 0; win < 2; win++)
		{
			// At 8 points, the 2 for a march brings the team to 10.
			game.teamPoints[0] = 8;
			string shown = Output(() =>
			{
				PlayerTakesAllFive();
				while (game.teamPoints[0] == 8) PlayerLoop.Frame();
			});
			List<float> bursts = new List<float>();
			float start = Time.time;
			shown += Output(() =>
			{
				// The time is noted each time another firework appears, until five have shown or
				// 100 seconds have passed.
				while (bursts.Count < 5 && Time.time < start + 100)
				{
					PlayerLoop.Frame();
					int count = GameObject.FindGameObjectsWithTag("FireWorks").Length;
					if (count > bursts.Count) bursts.Add(Time.time);
				}
			});
			Assert.Equal("10 - 0", game.resultText.text);
			Assert.Contains("Ad shown: interstitial", shown);
			// The points are reset to 0 for the next game.
			Assert.Equal(new[] { 0, 0 }, game.teamPoints);
			// Consecutive bursts come 0.5 s apart, give or take 0.05 s.
			Assert.All(bursts.Skip(1).Zip(bursts), pair => Assert.InRange(pair.First - pair.Second, 0.45f, 0.55f));
			Run(1f);
			Transform[] fireworks = GameObject.FindGameObjectsWithTag("FireWorks").Select(f => f.transform).ToArray();
			Assert.Equal(5, fireworks.Length);
			Assert.Equal(5, fireworks.Select(f => f.GetChild(0).GetComponent<Image>().color).Distinct().Count());
			Assert.All(fireworks, f => Assert.Equal(f.GetChild(0).GetComponent<Image>().color, f.GetChild(2).GetComponent<Image>().color));
			Assert.Equal(5, fireworks.Select(f => f.localPosition.x).Distinct().Count());
			Assert.Single(FireworksSpawner.instance.fireworksTransformList);
		}
	}
}
