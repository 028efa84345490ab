using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Table;

public class AIScriptTests
{
	// Seat 1 bids at the given count, after the 9D or another offered card is turned up.
	static string Bid(string hand, int choiceCount, string offered = "9D")
	{
		Launch(3);
		game.CleanGame();
		Rig(offered, "JS QS KS AS JC", hand);
		game.currentPlayer = 1;
		game.dealer = 0;
		game.choiceCount = choiceCount;
		game.propositial_trumpdecide = true;
		game.hands[1].GetComponent<AIScript>().AITrumpDecider();
		return game.DecisionTextPanel.transform.GetChild(1).GetComponent<Text>().text;
	}

	[Fact]
	public void AnAISeatBidsFromItsHand()
	{
		Assert.Equal("Order up", Bid("9D 10D QD 9C 10C", 1, "AD"));
		Assert.Equal(1, game.game_trump);
		Assert.Equal("QS KS AS JC AD", Cards(game.hands[0]));

		Assert.Equal("Alone", Bid("JD AD KD AC AH", 1));
		Assert.True(game.playalone);
		Assert.Equal(3, game.disabledplayer);

		Assert.Equal("Names trump", Bid("QC KC AC 9H 9S", 5));
		Assert.Equal(2, game.game_trump);

		Assert.Equal("Pass", Bid("9C 10C 9H 10H 9S", 1));
		Assert.False(game.trumpdecided);
		Assert.Equal(2, game.currentPlayer);
	}

	[Fact]
	public void RoundTwoNamesTheCandidateSuitThatWasCounted()
	{
		// Clubs reach three with the AH and the AD, but clubs are what was counted.
		Assert.Equal("Names trump", Bid("QC AH AD 9S 10S", 5));
		Assert.Equal(2, game.game_trump);
		Assert.Equal("Trump: Clubs", game.trumpText.text);
	}

	// The seat plays; once its card lands, NextPlayer hands the turn on.
	static string Throw(int seat)
	{
		game.currentPlayer = seat;
		game.hands[seat].GetComponent<AIScript>().AIThrowDecider();
		Run(0.6f);
		Assert.Equal(seat == 3 ? 0 : seat + 1, game.currentPlayer);
		return Cards(game.deskTweenPos[seat]);
	}

	[Fact]
	public void AnAISeatLeadsFollowsTrumpsWhenVoidAndPlaysItsLastCard()
	{
		Play(1, "", "JD 9C 9H 10H 9S");
		Assert.Equal("JD", Throw(1));

		Play(1, "", "", "9H KC 10H 9S 10S");
		Desk(1, "9C");
		Assert.Equal("KC", Throw(2));

		Play(1, "", "", "9H 9D 10H 9S 10S");
		Desk(0, "QC");
		Desk(1, "KC");
		Assert.Equal("9D", Throw(2));

		Play(1, "", "", "", "QS");
		Assert.Equal("QS", Throw(3));
	}

	[Fact]
	public void LeadingCountsTheCardsLeftInASuit()
	{
		// The AC is out, so the KC is the highest club left and four clubs are still unseen.
		Play(1, "", "KC 9H 10H 9S 10S");
		game.typeofThrowedCards.Add(2);
		game.numberofThrowedCards.Add(14);
		Assert.Equal("KC", Throw(1));

		// Trump is clubs, so spades lack their J: with the AS out and KS, QS held, two spades
		// are unseen and hidden trumps remain, so the lowest card is led instead of the KS.
		Play(2, "", "KS QS 9H 10H 9D");
		game.typeofThrowedCards.Add(4);
		game.numberofThrowedCards.Add(14);
		Assert.Equal("9H", Throw(1));
	}

	[Fact]
	public void FollowingComparesCardNumbersWithTheWinningCard()
	{
		// Trump led: the seat holding the top trump plays it over the QD.
		Play(1, "", "", "10D JD 9C 9H 9S");
		Desk(1, "QD");
		Assert.Equal("JD", Throw(2));

		// Third to play on a plain lead, the partner beaten: the AC takes the KC.
		Play(1, "", "", "", "10C AC 9H 9S 10S");
		Desk(1, "9C");
		Desk(2, "KC");
		Assert.Equal("AC", Throw(3));
	}
}
