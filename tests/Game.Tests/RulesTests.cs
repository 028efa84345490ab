/*
 * Exercises the GameManager's rules through the Table helpers: each test launches or rigs a table,
 * sets GameManager fields directly, then clicks, runs frames or calls one game method and asserts
 * the resulting state. Suits number D=1, C=2, H=3, S=4, so Play(1) makes diamonds trump.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Table;

public class RulesTests
{
	[Fact]
	public void ThePlayerNamesTrumpInRoundTwoButNotTheTurnedDownSuit()
	{
		Launch(3);
		Rig("9D", DealTests.weakHands);
		PlayerLoop.Click("Pass");
		PlayerLoop.RunUntilIdle();
		Assert.True(game.trumpPanel.activeSelf);
		// Offering 9D turns down diamonds, so its button refuses the click; hearts is suit 3.
		Assert.False(PlayerLoop.Click("Diamonds"));
		PlayerLoop.Click("Hearts");
		Assert.Equal((0, 3), (game.makerPlayer, game.game_trump));
		Assert.Equal("Names trump", game.DecisionTextPanel.transform.GetChild(0).GetComponent<Text>().text);
		Assert.Equal(1, game.UsTypesNum[^1]);
		Assert.False(game.deckHolder.activeSelf);
		Assert.Equal(0, game.currentPlayer);
	}

	// The last trick of a hand: the given seat's trump takes it after the tricks before.
	static int[] ScoreLastTrick(int maker, int winner, params int[] tricks)
	{
		Play(1);
		game.makerPlayer = maker;
		game.tricks = tricks;
		for (int seat = 0; seat < 4; seat++) { Desk(seat, seat == winner ? "AD" : "9C"); }
		game.NextPlayer();
		return game.teamPoints;
	}

	[Fact]
	public void MakersScoreOneForThreeTricksAndEuchredMakersGiveTheDefendersTwo()
	{
		// Tricks read per seat: makers 0 and 2 reach 2+0+1=3, scoring one; in the next case makers
		// 1 and 3 hold only 2, so seats 0 and 2 get two.
		Assert.Equal(new[] { 1, 0 }, ScoreLastTrick(0, 2, 2, 1, 0, 1));
		Assert.Equal(new[] { 2, 0 }, ScoreLastTrick(1, 2, 1, 1, 1, 1));
	}

	[Fact]
	public void TheLoneMakersPartnerSitsOutAndAllFiveAloneScoreFour()
	{
		// With diamonds trump, seat 2 holds both bowers (JD, JH) and the three top diamonds, so it
		// can take all five tricks.
		Play(1, "9C 10C QC KC AC", "9H 10H QH KH AH", "JD JH AD KD QD", "9S 10S QS KS AS");
		game.dealer = 3;
		game.playalone = true;
		game.makerPlayer = 2;
		game.disabledplayer = 0;
		game.currentPlayer = 3;
		game.NextPlayer();
		// Runs until the dealer moves on, which ends the hand, capped at 10000 frames; seat 0 must
		// never lay a card.
		for (int frame = 0; game.dealer == 3 && frame < 10000; frame++)
		{
			PlayerLoop.Frame();
			Assert.Equal(0, game.deskTweenPos[0].childCount);
		}
		Assert.Equal(new[] { 4, 0 }, game.teamPoints);
	}

	[Fact]
	public void TheTrickGoesToTheHighestTrumpElseTheHighestOfTheLedSuit()
	{
		Play(1, "", "", "", "JH");
		Desk(0, "10C");
		Desk(1, "AH");
		Assert.Equal((10, 0, false), (game.highestTrump(), game.whohastrick, game.hasTrump));
		Desk(2, "AD");
		Assert.Equal((14, 2, true), (game.highestTrump(), game.whohastrick, game.hasTrump));
		// Moves JH straight onto the desk without Desk's bookkeeping; as left bower it outranks AD
		// at 15.
		game.hands[3].GetChild(0).SetParent(game.deskTweenPos[3]);
		Assert.Equal((15, 3), (game.highestTrump(), game.whohastrick));
	}

	[Fact]
	public void TheHighestAvailableSkipsPlayedCardsAndTheBowersJacks()
	{
		Play(1);
		Assert.Equal(16, game.heighestAvailable(1));
		foreach (int number in new[] { 16, 14, 13, 12 })
		{
			game.typeofThrowedCards.Add(number == 16 ? 1 : 3);
			game.numberofThrowedCards.Add(number);
		}
		Assert.Equal(15, game.heighestAvailable(1));
		// Jack of hearts counts as trump here, so with A, K and Q gone hearts top out at 10.
		Assert.Equal(10, game.heighestAvailable(3));
		Assert.Equal(14, game.heighestAvailable(2));
		Assert.Equal(3, game.heighestAvailableCount(3));
	}

	[Fact]
	public void ADealerHoldingOnlyTrumpsDiscardsItsLowest()
	{
		// Every card is a diamond, so taking JH forces 9D out.
		Play(1, "10D 9D QD KD AD");
		game.dealer = 0;
		game.offeredCard = Card("JH", game.deckHolder.transform);
		game.AddOfferToDealer();
		Assert.Equal("10D QD KD AD JH", Cards(game.hands[0]));
		Assert.Equal(15, game.hands[0].GetChild(4).GetComponent<Card>()._cardnumber);
	}
}
