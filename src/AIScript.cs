/*
 * Runs the computer-controlled seats of a four-seat card game. It scores the cards parented under
 * this object's transform to bid or name a trump suit, and it picks which of those cards to play
 * into the current trick. Almost all state lives on the GameManager singleton: the proposed and
 * chosen trump, the bidding counter choiceCount, the seat numbers currentPlayer and dealer (0 to
 * 3), the cards already on the table, and flags such as playalone and hasTrump. AITrumpDecider
 * runs one bidding turn, asking PlayAloneDecide first and then applying its own lower thresholds;
 * it ends by recording a maker, passing to the next seat, or redealing through CleanGame and
 * StartHand. AIThrowDecider plays one card per call and animates it with DOTween, chaining
 * GameManager.NextPlayer to the end of the tween, or calls NextPlayer at once for a seat that sits
 * out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Attached to a seat's hand object. Every child transform is treated as a card, and its Card
/// component is read without a null check, so every child must carry one.
/// </summary>
public class AIScript : MonoBehaviour {

	/// <summary>
	/// The card picked by whichever AIThrowDecider branch fires. It is then parented to the table
	/// slot and tweened, so between calls it still refers to the last card this seat played.
	/// </summary>
	Transform throwed_card;



    public bool state = true;

    /// <summary>
    /// Returns true when the hand looks strong enough to play without a partner. Before choiceCount
    /// reaches 5 it scores only the proposed trump. From 5 on it tries every other suit, and on
    /// success it overwrites GameManager.propositial_trump with the suit found; AITrumpDecider
    /// copies that field into game_trump, so this side effect is what picks the suit in the later
    /// round.
    /// </summary>
    public bool PlayAloneDecide() {
      

        // sameColorSuit is two steps after the proposed trump, wrapping within 1..4; with trump 3
        // it becomes 4 and then 1. Its card numbered 11 is scored together with the trump cards.
        int sameColorSuit = GameManager.instance.propositial_trump;
        sameColorSuit++;
        if (sameColorSuit > 4) { sameColorSuit = 1; }
        sameColorSuit++;
        if (sameColorSuit > 4) { sameColorSuit = 1; }

        // suitCount holds the unbroken trump chain plus the extra points counted below. A total
        // above 4, that is 5 or more, means going alone.
        int suitCount = 0;
        
        // First round: only the proposed trump suit is scored.
        if (GameManager.instance.choiceCount < 5)
        {
            int count = 0;
          
            foreach(Transform card in this.transform)
            {
                if (card.GetComponent<Card>().cardTypeNumber == GameManager.instance.propositial_trump) { count++; }
                
            }
            // cardNumber is the next rank wanted in the chain, visited in the order 11, 14, 13,
            // 12, 10, 9 and so on downward. The chain stops at the first wanted rank the hand
            // lacks, so lower trump cards below a gap never score.
            int cardNumber = 11;
         
            int d = 0;
            // Each time the wanted card is found, d goes back to 0 so the whole hand is scanned
            // again for the next rank. The loop ends only after a full pass finds nothing.
            // Example: trump cards 11, 14, 13 and 9 give 11, then 14, then 13, then 12 is missing,
            // so suitCount is 3 and the 9 adds nothing.
            while (d < this.transform.childCount)
            {
                print("deneme play alone");
                if (this.transform.GetChild(d).GetComponent<Card>().cardTypeNumber == GameManager.instance.propositial_trump && this.transform.GetChild(d).GetComponent<Card>()._cardnumber == cardNumber)
                {
                    // The branch taken depends only on cardNumber. An 11 jumps to 14, a 12 skips
                    // 11 by going to 10, and any other rank steps down by one.
                    if (cardNumber == 11 && this.transform.GetChild(d).GetComponent<Card>().cardTypeNumber == GameManager.instance.propositial_trump) {
                        cardNumber = 14;
                        d = 0;
                        suitCount++;
                    }else if (cardNumber == 12 && this.transform.GetChild(d).GetComponent<Card>().cardTypeNumber == GameManager.instance.propositial_trump)
                    {
                        cardNumber = 10;
                        d = 0;
                        suitCount++;
                    }else if (this.transform.GetChild(d).GetComponent<Card>().cardTypeNumber == GameManager.instance.propositial_trump) {
                        cardNumber--;
                        d = 0;
                        suitCount++;
                    }
                    
                }
                else
                {
                    d++;
                }

            }
            // Extra points come from the sameColorSuit card numbered 11 and from every card numbered
            // 14 outside the trump suit.
            foreach (Transform card in this.transform)
            {
                print("deneme play alone1");
                // This check does not exclude trump cards by suit, but sameColorSuit is never the
                // trump suit, so the trump 11 counted in the chain is not counted again here.
                if (card.GetComponent<Card>().cardTypeNumber == sameColorSuit && card.GetComponent<Card>()._cardnumber == 11) { suitCount++; }
                // Every card numbered 14 outside the trump suit adds one, however many the hand
                // holds.
                if (card.GetComponent<Card>().cardTypeNumber != GameManager.instance.propositial_trump && card.GetComponent<Card>()._cardnumber == 14) { suitCount++; }
            }
            // Example: a chain of 11, 14 and 13 (3), one off-suit 14 (4) and the same-colour 11
            // (5) gives 5 and returns true. A total of 4 falls through to return false.
            if (suitCount > 4) { return true; }
        }
        else {
            // Later round: the proposed suit is skipped, and each other suit is scored as if it
            // were trump.
            bool suitselected = false;
            // Candidates are tried in ascending order and the first to score 5 or more wins, so a
            // lower-numbered suit takes precedence when several qualify.
            for (int i = 1; i < 5; i++)
            {
                if (i != GameManager.instance.propositial_trump)
                {
                    // sameColorSuit is recomputed from the candidate suit i with the same two-step
                    // wrap as above.
                    sameColorSuit = i;
                    sameColorSuit++;
                    if (sameColorSuit > 4) { sameColorSuit = 1; }
                    sameColorSuit++;
                    if (sameColorSuit > 4) { sameColorSuit = 1; }
                    int count = 0;


                    // Same chain walk as in the first round, counted into count for candidate suit
                    // i instead of the proposed trump.
                    int cardNumber = 11;
                    
                    int d = 0;
                    while (d < this.transform.childCount)
                    {
                        if (this.transform.GetChild(d).GetComponent<Card>().cardTypeNumber == i && this.transform.GetChild(d).GetComponent<Card>()._cardnumber == cardNumber)
                        {
                            if (cardNumber == 11 && this.transform.GetChild(d).GetComponent<Card>().cardTypeNumber == i)
                            {
                                cardNumber = 14;
                                d = 0;
                            }
                            else if (cardNumber == 12 && this.transform.GetChild(d).GetComponent<Card>().cardTypeNumber == i)
                            {
                                cardNumber = 10;
                                d = 0;
                            }
                            else
                            {
                                cardNumber--;
                                d = 0;
                            }
                            count++;
                        }
                        else
                        {
                            d++;
                        }

                    }
                    foreach (Transform card in this.transform)
                    {
                        // Cards numbered 14 outside the candidate suit and the sameColorSuit card
                        // numbered 11 each add a point.
                        if ((card.GetComponent<Card>().cardTypeNumber != i && card.GetComponent<Card>()._cardnumber == 14) || (card.GetComponent<Card>().cardTypeNumber == sameColorSuit && card.GetComponent<Card>()._cardnumber == 11))
                        { count++; }
                    }
                    // Writing suit i into propositial_trump is what makes it the trump: after a
                    // true result the caller copies that field into game_trump.
                    if (count > 4)
                    {
                        GameManager.instance.propositial_trump = i;
                        suitselected = true;
                        break;
                    }
                }
            }

            if (suitselected) { return true; }
        }
        // Reached when the first-round score is 4 or less, or when no other suit scores 5 or more
        // in the later round.
        return false;
    }

    /// <summary>
    /// Runs one bidding turn for the seat in GameManager.currentPlayer, using this hand. The code
    /// treats choiceCount as bidding progress: below 5 the proposed suit can be ordered up, 5 to 8
    /// another suit can be named, and 9 or more leads to a redeal. Each outcome either sets
    /// trumpdecided and moves currentPlayer to where play starts, or restarts the hand, or passes
    /// to the next seat.
    /// </summary>
    public void AITrumpDecider()
    {
		// choiceCount is advanced here for most seats. Seat 1 never advances it in this method,
		// and neither does the seat numbered dealer + 1 while choiceCount is 1 or less. Seat 0's
		// turns are counted in the pass handling at the end, when play returns to it.
		if (GameManager.instance.dealer + 1 != GameManager.instance.currentPlayer && GameManager.instance.currentPlayer != 1)
        { GameManager.instance.choiceCount += 1; }
        else {
			if (GameManager.instance.choiceCount > 1 && GameManager.instance.currentPlayer != 1)
            {GameManager.instance.choiceCount += 1; }
        }
        print("choiceCount = "+GameManager.instance.choiceCount);
        print("player = " + GameManager.instance.currentPlayer);
        // On the turn where choiceCount becomes 5, every decision text on the panel is hidden,
        // which clears the texts shown during the first round.
        if (GameManager.instance.choiceCount == 5)
        {
            if (GameManager.instance.currentPlayer != 1 || GameManager.instance.currentPlayer == 1)
            {
                Transform child = GameManager.instance.DecisionTextPanel.transform;
                foreach (Transform childchild in child)
                {
                    childchild.gameObject.SetActive(false);
                }
            }
        }
        // gameover records that a redeal has been started, so the pass handling at the end must
        // not run afterwards.
        bool gameover = false;

        // A hand strong enough to go alone takes priority over the order-up and naming checks
        // below.
        if (PlayAloneDecide()) {
            GameManager.instance.playalone = true;
            // The seat that sits out is two places after the caller, wrapping within 0 to 3; with
            // currentPlayer 3 it goes to 0 and then to 1. AIThrowDecider skips that seat's turns
            // while playalone is set.
            int disabled = GameManager.instance.currentPlayer;
            disabled++;
            if (disabled > 3) { disabled = 0; }
            disabled++;
            if (disabled > 3) { disabled = 0; }

            GameManager.instance.disabledplayer = disabled;
            // First round: the proposed suit becomes trump, AddOfferToDealer is called, and
            // currentPlayer is left on the dealer.
            if (GameManager.instance.choiceCount < 5)
            {
                GameManager.instance.makerPlayer = GameManager.instance.currentPlayer;

                // MakerSprites is indexed by seat number, so it needs an entry for each of the
                // four seats.
                GameManager.instance.MakerSprites[GameManager.instance.makerPlayer].SetActive(true);

                GameManager.instance.DecisionTextPanel.transform.GetChild(GameManager.instance.currentPlayer).gameObject.SetActive(true);
				GameManager.instance.DecisionTextPanel.transform.GetChild(GameManager.instance.currentPlayer).GetComponent<Text>().text = LanguageManager.instance.statusTexts[3];
                GameManager.instance.game_trump = GameManager.instance.propositial_trump;
                GameManager.instance.UpdateTrump();
                GameManager.instance.trumpdecided = true;

                // Seat 2 is credited to UsTypesNum and any other seat to ThemTypesNum. Each
                // decision appends one entry to both lists: 1 for the side that made trump and 0
                // for the other.
                if (GameManager.instance.currentPlayer == 2)
                {
                    GameManager.instance.UsTypesNum.Add(1);
                    GameManager.instance.ThemTypesNum.Add(0);
                }
                else
                {
                    GameManager.instance.UsTypesNum.Add(0);
                    GameManager.instance.ThemTypesNum.Add(1);
                }

                GameManager.instance.AddOfferToDealer();

                GameManager.instance.addBowers();

                GameManager.instance.currentPlayer = GameManager.instance.dealer;
            }
            else if (GameManager.instance.choiceCount > 4 && GameManager.instance.choiceCount < 9)
            {
                GameManager.instance.makerPlayer = GameManager.instance.currentPlayer;

                GameManager.instance.MakerSprites[GameManager.instance.makerPlayer].SetActive(true);

                GameManager.instance.DecisionTextPanel.transform.GetChild(GameManager.instance.currentPlayer).gameObject.SetActive(true);
				GameManager.instance.DecisionTextPanel.transform.GetChild(GameManager.instance.currentPlayer).GetComponent<Text>().text = LanguageManager.instance.statusTexts[3];
                GameManager.instance.trumpdecided = true;

                if (GameManager.instance.currentPlayer == 2)
                {
                    GameManager.instance.UsTypesNum.Add(1);
                    GameManager.instance.ThemTypesNum.Add(0);
                }
                else
                {
                    GameManager.instance.UsTypesNum.Add(0);
                    GameManager.instance.ThemTypesNum.Add(1);
                }
                GameManager.instance.game_trump = GameManager.instance.propositial_trump;
                GameManager.instance.UpdateTrump();
                GameManager.instance.addBowers();
                StartCoroutine(GameManager.instance.Sorting());
                GameManager.instance.currentPlayer = GameManager.instance.dealer;
                GameManager.instance.currentPlayer++;
                if (GameManager.instance.currentPlayer > 3) { GameManager.instance.currentPlayer = 0; }
                GameManager.instance.RemoveDeckHolder();

            }
            else
            {
                // With choiceCount at 9 or more the bid does not stand: the seat's text is
                // blanked, the table is reset, currentPlayer becomes the seat after the dealer,
                // and StartHand begins a new hand.
                GameManager.instance.DecisionTextPanel.transform.GetChild(GameManager.instance.currentPlayer).gameObject.SetActive(true);
                GameManager.instance.DecisionTextPanel.transform.GetChild(GameManager.instance.currentPlayer).GetComponent<Text>().text =string.Empty;
                GameManager.instance.CleanGame();
                GameManager.instance.currentPlayer = GameManager.instance.dealer;
                GameManager.instance.currentPlayer += 1;
                if (GameManager.instance.currentPlayer > 3) { GameManager.instance.currentPlayer = 0; }
                gameover = true;
                GameManager.instance.StartHand();

            }


        }
        else if (GameManager.instance.propositial_trumpdecide && GameManager.instance.choiceCount < 5)
        {
            // sameColorSuit is two steps after the proposed trump, wrapping within 1..4, the same as
            // in PlayAloneDecide.
            int sameColorSuit = GameManager.instance.propositial_trump;
            sameColorSuit++;
            if (sameColorSuit > 4) { sameColorSuit = 1; }
            sameColorSuit++;
            if (sameColorSuit > 4) { sameColorSuit = 1; }
            // First-round order-up test on the proposed suit, entered only while
            // propositial_trumpdecide is set. A score of 3 or more orders it up, announced with
            // statusTexts[2].
            int count = 0;

            // The dealer seat gets one extra point when the offered card is numbered above 10.
            // Other seats ignore the offered card.
            if (GameManager.instance.currentPlayer == GameManager.instance.dealer && GameManager.instance.offeredCard.GetComponent<Card>()._cardnumber > 10) { count++; }

            foreach ( Transform card in this.transform)                               
            {
                if (card.GetComponent<Card>().cardTypeNumber == GameManager.instance.propositial_trump)
                {
                    count++;
                }
            }
            
            // Example: the dealer holding two trump cards with an offered 12 scores 3 and orders
            // up without the extra scan.
            if (count > 2)
            {

                GameManager.instance.makerPlayer = GameManager.instance.currentPlayer;

                GameManager.instance.MakerSprites[GameManager.instance.makerPlayer].SetActive(true);

                GameManager.instance.DecisionTextPanel.transform.GetChild(GameManager.instance.currentPlayer).gameObject.SetActive(true);
				GameManager.instance.DecisionTextPanel.transform.GetChild(GameManager.instance.currentPlayer).GetComponent<Text>().text = LanguageManager.instance.statusTexts[2];
                GameManager.instance.game_trump = GameManager.instance.propositial_trump;
                GameManager.instance.UpdateTrump();
                GameManager.instance.trumpdecided = true;

                if (GameManager.instance.currentPlayer == 2)
                {
                    GameManager.instance.UsTypesNum.Add(1);
                    GameManager.instance.ThemTypesNum.Add(0);
                }
                else
                {
                    GameManager.instance.UsTypesNum.Add(0);
                    GameManager.instance.ThemTypesNum.Add(1);
                }
                GameManager.instance.AddOfferToDealer();
                GameManager.instance.addBowers();
                // As in the first-round go-alone case, the maker's turn ends with currentPlayer on
                // the dealer.
                GameManager.instance.currentPlayer = GameManager.instance.dealer;
            }
            else
            {
                // Otherwise the trump count is carried into this scan, where non-trump 14s and the
                // sameColorSuit card numbered 11 also add. The call is made on the first card that
                // pushes the total past 2, and the method returns at once.
                foreach (Transform card in this.transform)                             
                {
                    if (card.GetComponent<Card>().cardTypeNumber != GameManager.instance.propositial_trump)             
                    {                                                                                                    
                        if (card.GetComponent<Card>()._cardnumber == 14) { count++; }                                    
                        if (card.GetComponent<Card>()._cardnumber == 11 && card.GetComponent<Card>().cardTypeNumber == sameColorSuit) { count++; }
                        // Example: two trump cards plus one off-suit 14 reach 3 here. If the scan
                        // ends below 3, nothing is decided and the method falls through to the
                        // pass handling at the end.
                        if (count > 2)
                        {
                            GameManager.instance.makerPlayer = GameManager.instance.currentPlayer;

                            GameManager.instance.MakerSprites[GameManager.instance.makerPlayer].SetActive(true);

                            GameManager.instance.DecisionTextPanel.transform.GetChild(GameManager.instance.currentPlayer).gameObject.SetActive(true);
							GameManager.instance.DecisionTextPanel.transform.GetChild(GameManager.instance.currentPlayer).GetComponent<Text>().text = LanguageManager.instance.statusTexts[2];
                            GameManager.instance.trumpdecided = true;

                            if (GameManager.instance.currentPlayer == 2)
                            {
                                GameManager.instance.UsTypesNum.Add(1);
                                GameManager.instance.ThemTypesNum.Add(0);
                            }
                            else
                            {
                                GameManager.instance.UsTypesNum.Add(0);
                                GameManager.instance.ThemTypesNum.Add(1);
                            }
                            GameManager.instance.game_trump = GameManager.instance.propositial_trump;
                            GameManager.instance.UpdateTrump();
                            GameManager.instance.AddOfferToDealer();
                            GameManager.instance.addBowers();
                            GameManager.instance.currentPlayer = GameManager.instance.dealer;
                            return;
                        }
                    }
                }
            }
        }
        else if (GameManager.instance.choiceCount > 4 && GameManager.instance.choiceCount < 9)
        {
            // Second-round naming test, with a lower bar than going alone. A candidate suit other
            // than the proposed one needs 3 points, counted from its own cards numbered above 10,
            // the 11 of its same-colour suit and 14s of other suits.
            int count = 0;
            // namedSuit is the candidate i whose count reached 3; it becomes trump.
            int namedSuit = 0;
            // Suits are tried from 1 upward, skipping the proposed one. The first to reach 3 is
            // named, and both loops stop there.
            for (int i = 1; i < 5; i++)
            {
                if (i != GameManager.instance.propositial_trump)
                {
                    int sameColorSuit = i;
                    sameColorSuit++;
                    if (sameColorSuit > 4) { sameColorSuit = 1; }
                    sameColorSuit++;
                    if (sameColorSuit > 4) { sameColorSuit = 1; }
                    // count is reset for each candidate. The inner loop breaks as soon as count
                    // passes 2, and the check after it then stops the outer loop.
                    count = 0;
                    foreach (Transform card in this.transform)
                    {
                        // Example with candidate 1: its 11 and 13 give 2, and a 14 of suit 4 gives
                        // 3, so namedSuit becomes 1. The same-colour suit for 1 is 3.
                        if (card.GetComponent<Card>().cardTypeNumber == i && card.GetComponent<Card>()._cardnumber > 10) { count++; }
                        if (card.GetComponent<Card>()._cardnumber == 11 && card.GetComponent<Card>().cardTypeNumber == sameColorSuit) { count++; }
                        if (card.GetComponent<Card>()._cardnumber == 14 && card.GetComponent<Card>().cardTypeNumber != i) { count++; }
                        if (count > 2) { namedSuit = i; break; }
                    }
                }
                if (count > 2) { break; }

            }
            // The naming case shows statusTexts[4], while index 2 is used for ordering up and
            // index 3 for going alone. game_trump comes from namedSuit, not from
            // propositial_trump.
            if (count > 2)
            {
                GameManager.instance.makerPlayer = GameManager.instance.currentPlayer;

                GameManager.instance.MakerSprites[GameManager.instance.makerPlayer].SetActive(true);

                GameManager.instance.DecisionTextPanel.transform.GetChild(GameManager.instance.currentPlayer).gameObject.SetActive(true);
				GameManager.instance.DecisionTextPanel.transform.GetChild(GameManager.instance.currentPlayer).GetComponent<Text>().text = LanguageManager.instance.statusTexts[4];
                GameManager.instance.trumpdecided = true;

                if (GameManager.instance.currentPlayer == 2)
                {
                    GameManager.instance.UsTypesNum.Add(1);
                    GameManager.instance.ThemTypesNum.Add(0);
                }
                else
                {
                    GameManager.instance.UsTypesNum.Add(0);
                    GameManager.instance.ThemTypesNum.Add(1);
                }
                GameManager.instance.game_trump = namedSuit;
                GameManager.instance.UpdateTrump();
                GameManager.instance.addBowers();
                StartCoroutine(GameManager.instance.Sorting());
                GameManager.instance.RemoveDeckHolder();
                GameManager.instance.currentPlayer = GameManager.instance.dealer;
                GameManager.instance.currentPlayer++;
                if (GameManager.instance.currentPlayer > 3) { GameManager.instance.currentPlayer = 0; }
            }
        }
        else
        {
            // Reached when no branch above applies. That means choiceCount of 9 or more, or
            // choiceCount below 5 while propositial_trumpdecide is false. The table is reset and a
            // new hand started, and gameover keeps the pass handling below from running.
            GameManager.instance.CleanGame();
            GameManager.instance.currentPlayer = GameManager.instance.dealer;
            GameManager.instance.currentPlayer += 1;
            if (GameManager.instance.currentPlayer > 3) { GameManager.instance.currentPlayer = 0; }
            gameover = true;
            GameManager.instance.StartHand();

        }
        // Pass handling: runs only when this turn neither fixed trump nor restarted the hand. It
        // shows statusTexts[1] for this seat and moves currentPlayer on, wrapping 3 to 0.
        if (!GameManager.instance.trumpdecided && !gameover)
        {
            gameover = false;


            GameManager.instance.DecisionTextPanel.transform.GetChild(GameManager.instance.currentPlayer).gameObject.SetActive(true);
			GameManager.instance.DecisionTextPanel.transform.GetChild(GameManager.instance.currentPlayer).GetComponent<Text>().text = LanguageManager.instance.statusTexts[1];

            GameManager.instance.currentPlayer++;
            if (GameManager.instance.currentPlayer == 4) { GameManager.instance.currentPlayer = 0; }
            // Seat 0 is driven by panels instead of this script. Its pointer arrow alone is shown.
            // Then the offer panel opens (choiceCount below 4) or the trump-selection panel opens
            // (4 to 7), and choiceCount is bumped for that turn. At 8 or more the hand is redealt
            // instead.
            if (GameManager.instance.currentPlayer == 0)
            {
                foreach (Transform pointer in GameManager.instance.pointerArrows)
                {
                    pointer.gameObject.SetActive(false);
                }
                GameManager.instance.pointerArrows.GetChild(GameManager.instance.currentPlayer).gameObject.SetActive(true);


                if (GameManager.instance.choiceCount < 4)
                {
                    GameManager.instance.OpenOfferPanel();
                    GameManager.instance.choiceCount += 1;
                }
                else if (GameManager.instance.choiceCount > 3 && GameManager.instance.choiceCount < 8)
                {
                    Transform child = GameManager.instance.DecisionTextPanel.transform;
                    // When choiceCount is 4, any decision texts still showing are hidden before
                    // the trump-selection panel opens.
                    if (GameManager.instance.choiceCount == 4 && GameManager.instance.currentPlayer == 0) {
                        if (child.GetChild(0).gameObject.activeInHierarchy ||
                            child.GetChild(1).gameObject.activeInHierarchy ||
                            child.GetChild(2).gameObject.activeInHierarchy ||
                            child.GetChild(3).gameObject.activeInHierarchy) {
                            foreach (Transform childchild in child)
                            {
                                childchild.gameObject.SetActive(false);
                            }
                        }
                    }
                    // TrumpSelectLimiter is called before OpenOfferTrump on each of seat 0's turns
                    // in this range.
                    GameManager.instance.TrumpSelectLimiter();
                    GameManager.instance.OpenOfferTrump();
                    GameManager.instance.choiceCount += 1;
                    
                }
                else
                {
                    // Play has returned to seat 0 with choiceCount at 8 or more, so the hand is
                    // redealt the same way as in the AI's own redeal branches.
                    GameManager.instance.CleanGame();
                    GameManager.instance.currentPlayer = GameManager.instance.dealer;
                    GameManager.instance.currentPlayer += 1;
                    if (GameManager.instance.currentPlayer > 3) { GameManager.instance.currentPlayer = 0; }

                    gameover = true;
                    GameManager.instance.StartHand();

                }




            }
            else
            {
                // For any other seat, the next turn is handed to the TrumpChooseDelay coroutine
                // instead of running inside this call.
                StartCoroutine(GameManager.instance.TrumpChooseDelay());
            }
        }
    }





    /// <summary>
    /// Plays one card from this hand into the current trick and animates it to this seat's table
    /// slot. A single remaining card is played outright. When throwedcardCount is 0 this seat
    /// leads; otherwise it follows suit or, lacking the led suit, trumps in or discards. The chosen
    /// card's suit and number are appended to GameManager's trick lists, and NextPlayer runs from
    /// the rotation tween's OnComplete after 0.5 seconds.
    /// </summary>
    public void AIThrowDecider()
    {
        // Random.Range with int arguments excludes the upper bound, so z is a whole number of
        // degrees from 0 to 10. It gives cards played after the lead a slight tilt.
        float z = Random.Range(0, 11);
        Vector3 endrot = new Vector3(0, 0, z);


        // A partner sitting out a go-alone hand plays nothing. NextPlayer is called at once and
        // throwedcardCount stays unchanged.
        if (GameManager.instance.playalone && GameManager.instance.disabledplayer == GameManager.instance.currentPlayer) { GameManager.instance.NextPlayer(); return; }

        print(this.transform.name + " : throw begins");
        // With one card left there is no choice, whatever this seat's position in the trick. The
        // card becomes firstThrowedCard only when nothing has been led yet.
        if (transform.childCount == 1)
        {
			GameManager.instance.CardPutSoundPlay();
            print("girdi");
            throwed_card = transform.GetChild(0);
            if (GameManager.instance.firstThrowedCard == null)                  
            {
                GameManager.instance.firstThrowedCard = throwed_card;
            }
            GameManager.instance.typeofThrowedCards.Add(throwed_card.GetComponent<Card>().cardTypeNumber);
            GameManager.instance.numberofThrowedCards.Add(throwed_card.GetComponent<Card>()._cardnumber);
			// Moving this seat's table slot to the end of its parent's children makes the UI draw
			// it after, and so on top of, the slots holding earlier cards.
			GameManager.instance.deskTweenPos[GameManager.instance.currentPlayer].transform.SetAsLastSibling();
			throwed_card.SetParent (GameManager.instance.deskTweenPos[GameManager.instance.currentPlayer]);
			throwed_card.GetComponent<Image>().sprite = throwed_card.GetComponent<Card>().cardSprite;
			// The move and the rotation both take 0.5 seconds. NextPlayer is chained to the
			// rotation only, so the next turn starts once the card has landed.
			throwed_card.DOLocalMove (Vector3.zero, 0.5f, false);

			throwed_card.DORotate (endrot, 0.5f, RotateMode.Fast).OnComplete(() => GameManager.instance.NextPlayer ());




            // Counted after the tween starts. Because NextPlayer waits for OnComplete, the next
            // seat already sees the updated count.
            GameManager.instance.throwedcardCount++;
			
        }
        else if (GameManager.instance.throwedcardCount == 0)
        {
            // Leading the trick: if any decision text from bidding is still visible, all of them
            // are hidden and the trick point texts are shown in their place.
            Transform child = GameManager.instance.DecisionTextPanel.transform;
            if (child.GetChild(0).gameObject.activeInHierarchy ||
                child.GetChild(1).gameObject.activeInHierarchy ||
                child.GetChild(2).gameObject.activeInHierarchy ||
                child.GetChild(3).gameObject.activeInHierarchy)
            {
                foreach (Transform childchild in child)
                {
                    childchild.gameObject.SetActive(false);
                }
                foreach (Text textpoints in GameManager.instance.TrickPointsText)
                {
                    textpoints.gameObject.SetActive(true);
                }
            }
            print("girdi1");
            // The lead counts as card 1 of the trick; each follower increments before choosing, so
            // followers see 2 and up.
            GameManager.instance.throwedcardCount++;

            bool cardDecided = false;                                           
            foreach (Transform card in transform)                               
            {

                // Lead preference 1: the trump card whose number equals
                // heighestAvailable(game_trump).
                if (card.GetComponent<Card>().cardTypeNumber == GameManager.instance.game_trump && card.GetComponent<Card>()._cardnumber == GameManager.instance.heighestAvailable(GameManager.instance.game_trump))
                {                                                               
                    print("girdi2");
                    cardDecided = true;
                    throwed_card = card;
                    break;

                }
            }

            if (!cardDecided)
            {                                                                   
                foreach (Transform card in this.transform)
                {
                    // Lead preference 2: the first off-trump card numbered 14, in hand order.
                    if (card.GetComponent<Card>().cardTypeNumber != GameManager.instance.game_trump && card.GetComponent<Card>()._cardnumber == 14)
                    {
                        print("girdi3");
                        cardDecided = true;
                        throwed_card = card;
                        break;
                    }
                }

                if (!cardDecided)                                               
                {
                    List<int> avblType = new List<int>();
                    int avblTypeCount = 0;
                    foreach (Transform card in this.transform)
                    {
                        int typ = card.GetComponent<Card>().cardTypeNumber;
                       
                        if (card.GetComponent<Card>()._cardnumber == GameManager.instance.heighestAvailable(typ) && typ == GameManager.instance.game_trump)
                        {
                            print("girdi100");
                            cardDecided = true;
                            throwed_card = card;
                            break;
                        }

                    }

                    if (!cardDecided)                                           
                    {
                        foreach (Transform card in this.transform)
                        {
                            int typ = card.GetComponent<Card>().cardTypeNumber;
                            int otherCardCount = 0;
                            // Lead preference 3: an off-trump card equal to heighestAvailable for
                            // its suit. otherCardCount starts as this hand's cards of that suit
                            // plus heighestAvailableCount(typ), and it is then taken away from 6,
                            // or from 5 for the trump's same-colour suit.
                            if (card.GetComponent<Card>()._cardnumber == GameManager.instance.heighestAvailable(typ) && typ != GameManager.instance.game_trump)
                            {

                                foreach (Transform card1 in this.transform)
                                {
                                    int typ1 = card1.GetComponent<Card>().cardTypeNumber;
                                    if (typ == typ1)
                                    {
                                        print("typebulundu");
                                        otherCardCount++;
                                    }
                                }
                                print("girdi102");
                                otherCardCount += GameManager.instance.heighestAvailableCount(typ);

   
                                // sameColorSuit is the suit of trump's colour (1 and 3, 2 and 4). A
                                // suit that matches it is treated as having 5 cards instead of 6.
                                int sameColorSuit = GameManager.instance.game_trump + 2;
                                if (sameColorSuit > 4) { sameColorSuit -= 4; }
                                if (sameColorSuit == typ) { otherCardCount = 5 - otherCardCount; } else { otherCardCount = 6 - otherCardCount; }
                                // Example: trump 1, holding 2 cards of suit 2, with
                                // heighestAvailableCount 1, gives 6 - 3 = 3. That is not below 3,
                                // so the outofType check decides. Holding 4 of suit 2 gives 6 - 5
                                // = 1, and the trump count below decides instead.
                                if (otherCardCount < 3)
                                {
                                    int tcardcount = 0;
                                    foreach (Transform card1 in this.transform)
                                    {
                                        int typ1 = card1.GetComponent<Card>().cardTypeNumber;
                                        if (GameManager.instance.game_trump == typ1)
                                        {
                                            print("typebulundu");
                                            tcardcount++;
                                        }
                                    }
                                    print("girdi102");

                                    // The card is led only when 7 minus (own trump cards plus
                                    // heighestAvailableCount(game_trump)) is exactly 0. Any other
                                    // value leaves this card and moves on to the next candidate.
                                    tcardcount += GameManager.instance.heighestAvailableCount(GameManager.instance.game_trump);
                                    tcardcount = 7 - tcardcount;
                                    if (tcardcount == 0)
                                    {
                                        print("girdi100");
                                        cardDecided = true;
                                        throwed_card = card;
                                        break;
                                    }


                                }

                                else if (GameManager.instance.outofType[typ - 1] == 0)      
                                {
                                    // outofType is indexed by suit minus 1, so suit numbers must
                                    // be 1 to 4. An entry becomes 1 once this method plays onto a
                                    // trick led in that suit, and after that this lead is no
                                    // longer chosen here.
                                    print("aynı türden bitilmemişti");
                                    cardDecided = true;
                                    throwed_card = card;
                                    break;
                                }



                            }
                        }
                    }

                    if (!cardDecided)                                           
                    {
                        // Last resort: the lowest-numbered card in hand. cardnum 0 means nothing
                        // has been picked yet, and on a tie the earlier card is kept.
                        int cardnum = 0;
                        foreach (Transform card in this.transform)
                        {
                            if (cardnum == 0 || cardnum > card.GetComponent<Card>()._cardnumber)
                            {
                                print("son çare ilk atış");
                                cardDecided = true;
                                throwed_card = card;
                                cardnum = card.GetComponent<Card>()._cardnumber;
                            }
                        }

                    }


                }
            }

            // Unlike follow plays, the lead sets firstThrowedCard outright. It also rotates the
            // card back to zero with no random tilt and does not move the slot to the last
            // sibling.
            if (cardDecided) {
				GameManager.instance.CardPutSoundPlay();
                print("girdi5");
            GameManager.instance.firstThrowedCard = throwed_card;
            GameManager.instance.typeofThrowedCards.Add(throwed_card.GetComponent<Card>().cardTypeNumber);
            GameManager.instance.numberofThrowedCards.Add(throwed_card.GetComponent<Card>()._cardnumber);
            throwed_card.SetParent (GameManager.instance.deskTweenPos[GameManager.instance.currentPlayer]);
			throwed_card.GetComponent<Image>().sprite = throwed_card.GetComponent<Card>().cardSprite;
			throwed_card.DOLocalMove (Vector3.zero, 0.5f, false);

			throwed_card.DORotate (Vector3.zero, 0.5f, RotateMode.Fast).OnComplete(() => GameManager.instance.NextPlayer ());
                
            }
        }
        else
        {
            print("girdi6");
            // Following: typeexist records whether this hand holds the suit of firstThrowedCard,
            // the led suit.
            GameManager.instance.throwedcardCount++;
            bool cardDecided = false;
            bool typeexist = false;
            foreach (Transform card in transform)
            {
                if (card.GetComponent<Card>().cardTypeNumber == GameManager.instance.firstThrowedCard.GetComponent<Card>().cardTypeNumber){
                    typeexist = true;
                    break;
                }

            }
            if (typeexist){
                print("girdi7");
				// cardnum is shared by every scan for this play. 0 means nothing is picked yet; a
				// scan that tests cardnum > number keeps the lowest qualifying card, and one that
				// tests cardnum < number keeps the highest.
				int cardnum = 0;
				foreach (Transform card in this.transform)
				{
                    // Trump was led. higher tells whether any trump in hand beats the value
                    // highestTrump() returns.
                    if (GameManager.instance.firstThrowedCard.GetComponent<Card>().cardTypeNumber == GameManager.instance.game_trump)
                    { 
                        // These inner scans walk the whole hand and do not use the outer loop's
                        // card, so each pass of the outer loop repeats them and reaches the same
                        // pick.
                        bool higher = false;
                       foreach(Transform trump in transform)
                        {
                            if (trump.GetComponent<Card>().cardTypeNumber == GameManager.instance.game_trump && trump.GetComponent<Card>()._cardnumber > GameManager.instance.highestTrump()) {
                                higher = true; break;
                            }
                        }
                        if (higher) {
                            // throwedcardCount 3 means this is the third card of the trick. In any
                            // other position, holding the top available trump plays the highest
                            // trump above highestTrump(); otherwise the lowest trump is played.
                            if (GameManager.instance.throwedcardCount != 3)
                            {
                                bool heighestAvailable = false;
                                foreach (Transform trump in transform)
                                {
                                    if (trump.GetComponent<Card>().cardTypeNumber == GameManager.instance.game_trump && trump.GetComponent<Card>()._cardnumber == GameManager.instance.heighestAvailable(GameManager.instance.game_trump)) {
                                        heighestAvailable = true;
                                        break;
                                    }
                                }
                                if (heighestAvailable) {
                                    foreach (Transform trump in transform) {
                                        if (trump.GetComponent<Card>().cardTypeNumber == GameManager.instance.game_trump) {
                                            if (cardnum == 0 || cardnum < trump.GetComponent<Card>()._cardnumber)
                                            {
                                                if (trump.GetComponent<Card>()._cardnumber > GameManager.instance.highestTrump()) {
                                                    cardnum = trump.GetComponent<Card>()._cardnumber;
                                                    throwed_card = trump;
                                                    cardDecided = true;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    foreach (Transform trump in transform)
                                    {
                                        if (trump.GetComponent<Card>().cardTypeNumber == GameManager.instance.game_trump)
                                        {
                                            if (cardnum == 0 || cardnum > trump.GetComponent<Card>()._cardnumber)
                                            {
                                                cardnum = trump.GetComponent<Card>()._cardnumber;
                                                throwed_card = trump;
                                                cardDecided = true;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                GameManager.instance.highestTrump();
                                // partner is two seats before currentPlayer, wrapping below 0 to
                                // 3; with currentPlayer 1 it goes to 0 and then to 3.
                                int partner = GameManager.instance.currentPlayer;
                                partner--;
                                if (partner < 0) { partner = 3; }
                                partner--;
                                if (partner < 0) { partner = 3; }
                                // As third card: if the partner is winning the trick, play the
                                // lowest card of the led suit. Otherwise play the lowest led-suit
                                // card that beats highestTrump(); nothing is chosen here if none
                                // does.
                                if (GameManager.instance.whohastrick == partner)
                                {
                                    foreach (Transform trump in transform)
                                    {
                                        if (trump.GetComponent<Card>().cardTypeNumber == GameManager.instance.firstThrowedCard.GetComponent<Card>().cardTypeNumber)
                                        {
                                            if (cardnum == 0 || cardnum > trump.GetComponent<Card>()._cardnumber)
                                            {
                                                cardnum = trump.GetComponent<Card>()._cardnumber;
                                                throwed_card = trump;
                                                cardDecided = true;
                                            }
                                        
                                        }
                                    }
                                }
                                else {
                                    foreach (Transform trump in transform)
                                    {
                                        if (trump.GetComponent<Card>().cardTypeNumber == GameManager.instance.firstThrowedCard.GetComponent<Card>().cardTypeNumber)
                                        {
                                            if (cardnum == 0 || cardnum > trump.GetComponent<Card>()._cardnumber)
                                            {   
                                                if (trump.GetComponent<Card>()._cardnumber > GameManager.instance.highestTrump()){
                                                    cardnum = trump.GetComponent<Card>()._cardnumber;
                                                    throwed_card = trump;
                                                    cardDecided = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else {
                            // No trump in hand beats highestTrump(), so the lowest trump is
                            // played.
                            foreach (Transform trump in transform)
                            {
                                if (trump.GetComponent<Card>().cardTypeNumber == GameManager.instance.firstThrowedCard.GetComponent<Card>().cardTypeNumber)
                                {

                                    if (cardnum == 0 || cardnum > trump.GetComponent<Card>()._cardnumber)
                                    {
                                        cardnum = trump.GetComponent<Card>()._cardnumber;
                                        throwed_card = trump;
                                        cardDecided = true;
                                    }

                                }
                            }
                        }
                    }
                    else if (!GameManager.instance.hasTrump) {
                        // A non-trump suit was led while hasTrump is false. Unlike the trump case,
                        // each test here looks at the outer loop's card one at a time. As third
                        // card, the lowest led-suit card goes down when the partner is winning;
                        // otherwise the highest above highestTrump(). Other positions also take
                        // the highest led-suit card above highestTrump().
                        if (GameManager.instance.throwedcardCount == 3) {
					GameManager.instance.highestTrump();
						int partner = GameManager.instance.currentPlayer;
						partner--;
                        if (partner < 0) { partner = 3; }
                        partner--;
                        if (partner < 0) { partner = 3; }
                        if (partner != GameManager.instance.whohastrick)
                        {
							if (card.GetComponent<Card>().cardTypeNumber == GameManager.instance.firstThrowedCard.GetComponent<Card>().cardTypeNumber)
							{
								if (cardnum == 0 || cardnum < card.GetComponent<Card>()._cardnumber)
								{
									if (card.GetComponent<Card>()._cardnumber > GameManager.instance.highestTrump()) {
										cardnum = card.GetComponent<Card>()._cardnumber;
										throwed_card = card;
										cardDecided = true;
									}
								}
							}
						}
						else {
							if (card.GetComponent<Card>().cardTypeNumber == GameManager.instance.firstThrowedCard.GetComponent<Card>().cardTypeNumber)
							{
								if (cardnum == 0 || cardnum > card.GetComponent<Card>()._cardnumber)
								{
									cardnum = card.GetComponent<Card>()._cardnumber;
									throwed_card = card;
									cardDecided = true;
								}
							}
						}
						}
						else if (card.GetComponent<Card>().cardTypeNumber == GameManager.instance.firstThrowedCard.GetComponent<Card>().cardTypeNumber)
						{
                            if (cardnum == 0 || cardnum < card.GetComponent<Card>()._cardnumber)   
							{
                                
								if (card.GetComponent<Card>()._cardnumber > GameManager.instance.highestTrump())
								{ 
                                    cardnum = card.GetComponent<Card>()._cardnumber;
									throwed_card = card;
									cardDecided = true;
								}
							}
						}
                    }
                }
            if (!cardDecided) {
                foreach (Transform card in this.transform)
                {
                    if (card.GetComponent<Card>().cardTypeNumber == GameManager.instance.firstThrowedCard.GetComponent<Card>().cardTypeNumber)
                    {

                        if (cardnum == 0 || cardnum < card.GetComponent<Card>()._cardnumber) 
                        {
                                if (cardnum > GameManager.instance.highestTrump())
                                {
                                    cardnum = card.GetComponent<Card>()._cardnumber;
                                    throwed_card = card;
                                    cardDecided = true;
                                }
                        }

                    }
                }
                // Fallback when no rule above picked a card, for example after a non-trump lead
                // while hasTrump is true. It plays the lowest card of the led suit, which exists
                // because typeexist is true.
                if (!cardDecided)
                {
                    foreach (Transform card in this.transform)
                    {
                        if (card.GetComponent<Card>().cardTypeNumber == GameManager.instance.firstThrowedCard.GetComponent<Card>().cardTypeNumber)
                        {

                            if (cardnum == 0 || cardnum > card.GetComponent<Card>()._cardnumber)
                            {
                                cardnum = card.GetComponent<Card>()._cardnumber;
                                throwed_card = card;
                                cardDecided = true;
                            }

                        }
                    }

                }
            }
            }
            else
            {
                // Void in the led suit. trumpexist tells whether any trump is held, and partner is
                // again the seat two places back.
                bool trumpexist = false;
                foreach (Transform card in this.transform)
                {
                    if (card.GetComponent<Card>().cardTypeNumber == GameManager.instance.game_trump)
                    {
                        trumpexist = true;
                        break;
                    }
                }
				
				GameManager.instance.highestTrump();
				int partner = GameManager.instance.currentPlayer;
				partner--;
                if (partner < 0) { partner = 3; }
                partner--;
                if (partner < 0) { partner = 3; }
                // Partner not winning: trump in with the lowest trump, or, holding no trump,
                // discard the lowest card of any suit.
                if (partner != GameManager.instance.whohastrick)
                {
                    if (!trumpexist)
                    {
                        print("girdi8");
                        int cardnum = 0;
                        foreach (Transform card3 in this.transform)
                        {
                            if (cardnum == 0 || cardnum > card3.GetComponent<Card>()._cardnumber)
                            {
                              cardnum = card3.GetComponent<Card>()._cardnumber;
                                throwed_card = card3; cardDecided = true;
                            }
                        }
                    }
                    else
                    {
                        print("girdi*");
                        int cardnum = 0;
                        foreach (Transform card in this.transform)
                        {
                            if (card.GetComponent<Card>().cardTypeNumber == GameManager.instance.game_trump)
                            {

                                if (cardnum == 0 || cardnum > card.GetComponent<Card>()._cardnumber) 
                                {
                                    cardnum = card.GetComponent<Card>()._cardnumber;
                                    throwed_card = card;
                                    cardDecided = true;
                                }
                            }

                        }
                    }
                }
                else
                {
                    print("girdi**");
                    // Partner winning: discard the lowest non-trump card and keep the trumps. Only
                    // a hand made entirely of trumps gives up its lowest card.
                    int cardnum = 0;
                    foreach (Transform card in this.transform)
                    {

                        if (card.GetComponent<Card>().cardTypeNumber != GameManager.instance.game_trump)
                        {
                            if (cardnum == 0 || cardnum > card.GetComponent<Card>()._cardnumber)
                            {
                                cardnum = card.GetComponent<Card>()._cardnumber;
                                throwed_card = card;
                                cardDecided = true;
                            }
                        }
                    }
                    cardnum = 0;
                    if (!cardDecided)
                    {
                        foreach (Transform card3 in this.transform)
                        {
                            if (cardnum == 0 || cardnum > card3.GetComponent<Card>()._cardnumber)
                            {
                                cardnum = card3.GetComponent<Card>()._cardnumber;
                                throwed_card = card3; cardDecided = true;
                            }
                        }
                    }
                }


            }
            if (cardDecided) {
                GameManager.instance.CardPutSoundPlay();
            print("girdi9");

            // Any play after the lead marks the led suit in outofType, whether or not this seat
            // followed suit. That removes the suit from lead preference 3 in later tricks.
            GameManager.instance.outofType[GameManager.instance.firstThrowedCard.GetComponent<Card>().cardTypeNumber - 1] = 1; 
            GameManager.instance.typeofThrowedCards.Add(throwed_card.GetComponent<Card>().cardTypeNumber);
            GameManager.instance.numberofThrowedCards.Add(throwed_card.GetComponent<Card>()._cardnumber);
			// Follow plays, like the one-card case, raise the slot to the last sibling and use the
			// random tilt z.
			GameManager.instance.deskTweenPos[GameManager.instance.currentPlayer].transform.SetAsLastSibling();
			throwed_card.SetParent (GameManager.instance.deskTweenPos[GameManager.instance.currentPlayer]);
			throwed_card.GetComponent<Image>().sprite = throwed_card.GetComponent<Card>().cardSprite;
			throwed_card.DOLocalMove (Vector3.zero, 0.5f, false);

			throwed_card.DORotate (endrot, 0.5f, RotateMode.Fast).OnComplete(() => GameManager.instance.NextPlayer ());

            
            }

        }
        print("girdi10");
    

	}	

}
