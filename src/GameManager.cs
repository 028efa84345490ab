using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Runs the table: the deal, the bidding round, the turns of play, the tricks and the score. Seat 0
/// is the player, seats 1 to 3 are AIScript hands; seats 0 and 2 are "Us" (teamPoints[0]), 1 and 3
/// "Them" (teamPoints[1]). Each hand's cards are its child transforms.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager instance;
	public List<Transform> hands;
	public List<Transform> deskTweenPos;
	public GameObject DecisionTextPanel;
	public List<Text> TrickPointsText;
	public List<GameObject> MakerSprites;
	public Transform pointerArrows;
	public GameObject deckHolder;
	public Text trumpText;
	public Text coinText;
	public Text coinText1;
	public Text resultText;
	public GameObject offerPanel;
	public GameObject trumpPanel;
	public List<GameObject> suitButtons;
	// Six sprites a suit in suit order, each suit 9, 10, J, Q, K, A.
	public List<Sprite> cardSprites;
	public Sprite cardBack;
	public AudioSource cardSound;

	public int dealer;
	public int currentPlayer;
	public int choiceCount;
	public int propositial_trump;
	public bool propositial_trumpdecide;
	public int game_trump;
	public bool trumpdecided;
	public int makerPlayer;
	public bool playalone;
	public int disabledplayer;
	public Transform offeredCard;
	public List<int> UsTypesNum = new List<int>();
	public List<int> ThemTypesNum = new List<int>();

	// This trick: the led card, the cards thrown, whether a trump lies on the desk and who wins it.
	public Transform firstThrowedCard;
	public int throwedcardCount;
	public bool hasTrump;
	public int whohastrick;
	// This hand: the suits and numbers played, in order, and one slot a suit that has been followed.
	public List<int> typeofThrowedCards = new List<int>();
	public List<int> numberofThrowedCards = new List<int>();
	public int[] outofType = new int[4];
	public int[] tricks = new int[4];
	public int[] teamPoints = new int[2];

	public bool isPlayerSignedIn;
	public string totalCoinOfPlayer;

	// The scene's firework spots and colours: the spawner uses one of each a burst.
	List<Transform> fireworksSpots;
	List<Color> fireworksColors;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		GameService gameService = FindObjectOfType<GameService>();
		if (PlayerPrefs.HasKey("Launched"))
		{
			gameService.InitAfterSplash();
		}
		else
		{
			PlayerPrefs.SetInt("Launched", 1);
			gameService.InitAfterFirstLaunch();
		}
		AdManager.instance.ShowBanner();
		fireworksSpots = new List<Transform>(FireworksSpawner.instance.fireworksTransformList);
		fireworksColors = new List<Color>(FireworksSpawner.instance.fireworksColors);
		currentPlayer = NextSeat(dealer);
		StartHand();
	}

	int NextSeat(int seat)
	{
		return seat == 3 ? 0 : seat + 1;
	}

	/// <summary>
	/// Shuffles and deals five cards a seat, turns up the next card as the offered trump and starts
	/// the bidding at currentPlayer.
	/// </summary>
	public void StartHand()
	{
		List<int> deck = new List<int>();
		for (int i = 0; i < 24; i++) { deck.Add(i); }
		for (int i = 23; i > 0; i--)
		{
			int j = Random.Range(0, i + 1);
			int card = deck[i];
			deck[i] = deck[j];
			deck[j] = card;
		}
		for (int i = 0; i < 20; i++)
		{
			NewCard(deck[i], hands[i % 4], i % 4 == 0);
		}
		offeredCard = NewCard(deck[20], deckHolder.transform, true);
		propositial_trump = offeredCard.GetComponent<Card>().cardTypeNumber;
		propositial_trumpdecide = true;
		deckHolder.SetActive(true);
		StartCoroutine(Sorting());
		ShowArrow();
		if (currentPlayer == 0)
		{
			OpenOfferPanel();
			choiceCount += 1;
		}
		else
		{
			StartCoroutine(TrumpChooseDelay());
		}
	}

	Transform NewCard(int index, Transform parent, bool faceUp)
	{
		GameObject cardObject = new GameObject(cardSprites[index].name);
		Card card = cardObject.AddComponent<Card>();
		card.cardTypeNumber = index / 6 + 1;
		card._cardnumber = index % 6 + 9;
		card.cardSprite = cardSprites[index];
		cardObject.AddComponent<Image>().sprite = faceUp ? card.cardSprite : cardBack;
		cardObject.AddComponent<Button>().onClick.AddListener(ThrowCard);
		cardObject.transform.SetParent(parent);
		return cardObject.transform;
	}

	void ShowArrow()
	{
		foreach (Transform pointer in pointerArrows)
		{
			pointer.gameObject.SetActive(false);
		}
		pointerArrows.GetChild(currentPlayer).gameObject.SetActive(true);
	}

	/// <summary>
	/// An AI seat's bid, after a short wait. AIScript adds to choiceCount for most seats; the
	/// decision of seat 1 and the first decision of a deal are counted here.
	/// </summary>
	public IEnumerator TrumpChooseDelay()
	{
		yield return new WaitForSeconds(1f);
		ShowArrow();
		if (currentPlayer == 1 || choiceCount == 0) { choiceCount += 1; }
		hands[currentPlayer].GetComponent<AIScript>().AITrumpDecider();
		if (trumpdecided) { StartPlay(); }
	}

	public void OpenOfferPanel()
	{
		offerPanel.SetActive(true);
	}

	public void OpenOfferTrump()
	{
		trumpPanel.SetActive(true);
	}

	public void TrumpSelectLimiter()
	{
		for (int i = 0; i < suitButtons.Count; i++)
		{
			suitButtons[i].SetActive(i + 1 != propositial_trump);
		}
	}

	//called by button: the player orders the offered card up.
	public void OrderUp()
	{
		PlayerMakesTrump(2, propositial_trump);
		AddOfferToDealer();
		addBowers();
		StartPlay();
	}

	//called by the suit buttons: the player names trump in round two.
	public void SelectTrump(int type)
	{
		PlayerMakesTrump(4, type);
		addBowers();
		StartPlay();
	}

	void PlayerMakesTrump(int status, int type)
	{
		makerPlayer = 0;
		MakerSprites[0].SetActive(true);
		ShowDecision(status);
		game_trump = type;
		UpdateTrump();
		trumpdecided = true;
		UsTypesNum.Add(1);
		ThemTypesNum.Add(0);
	}

	void ShowDecision(int status)
	{
		DecisionTextPanel.transform.GetChild(0).gameObject.SetActive(true);
		DecisionTextPanel.transform.GetChild(0).GetComponent<Text>().text = LanguageManager.instance.statusTexts[status];
	}

	//called by button: the player passes and seat 1 decides next.
	public void Pass()
	{
		offerPanel.SetActive(false);
		trumpPanel.SetActive(false);
		ShowDecision(1);
		currentPlayer = 1;
		StartCoroutine(TrumpChooseDelay());
	}

	public void UpdateTrump()
	{
		trumpText.gameObject.SetActive(true);
		trumpText.text = LanguageManager.instance.trumpTxt[game_trump - 1];
	}

	/// <summary>
	/// The J of trump becomes the right bower (16); the J of the same colour's suit becomes the left
	/// bower (15) and counts as trump.
	/// </summary>
	public void addBowers()
	{
		int sameColorSuit = game_trump > 2 ? game_trump - 2 : game_trump + 2;
		List<Transform> cards = new List<Transform> { offeredCard };
		foreach (Transform hand in hands)
		{
			foreach (Transform card in hand) { cards.Add(card); }
		}
		foreach (Transform card in cards)
		{
			Card c = card.GetComponent<Card>();
			if (c._cardnumber != 11) { continue; }
			if (c.cardTypeNumber == game_trump) { c._cardnumber = 16; }
			else if (c.cardTypeNumber == sameColorSuit)
			{
				c.cardTypeNumber = game_trump;
				c._cardnumber = 15;
			}
		}
	}

	/// <summary>
	/// The dealer picks up the offered card and discards its lowest non-trump card, or its lowest
	/// card where all are trump.
	/// </summary>
	public void AddOfferToDealer()
	{
		addBowers();
		offeredCard.SetParent(hands[dealer]);
		offeredCard.GetComponent<Image>().sprite = dealer == 0 ? offeredCard.GetComponent<Card>().cardSprite : cardBack;
		Transform discard = null;
		foreach (Transform card in hands[dealer])
		{
			if (discard == null || DiscardWeight(card) < DiscardWeight(discard)) { discard = card; }
		}
		Destroy(discard.gameObject);
	}

	int DiscardWeight(Transform card)
	{
		Card c = card.GetComponent<Card>();
		return (c.cardTypeNumber == game_trump ? 100 : 0) + c._cardnumber;
	}

	/// <summary>
	/// Orders the player's hand by suit, then number.
	/// </summary>
	public IEnumerator Sorting()
	{
		yield return null;
		List<Transform> cards = new List<Transform>();
		foreach (Transform card in hands[0]) { cards.Add(card); }
		cards.Sort((a, b) => SortKey(a) - SortKey(b));
		foreach (Transform card in cards) { card.SetAsLastSibling(); }
	}

	int SortKey(Transform card)
	{
		return card.GetComponent<Card>().cardTypeNumber * 100 + card.GetComponent<Card>()._cardnumber;
	}

	public void RemoveDeckHolder()
	{
		deckHolder.SetActive(false);
	}

	void StartPlay()
	{
		offerPanel.SetActive(false);
		trumpPanel.SetActive(false);
		RemoveDeckHolder();
		StartCoroutine(Sorting());
		currentPlayer = NextSeat(dealer);
		PlayTurn();
	}

	// The lone maker's partner sits the hand out; an AI seat plays after a short wait; on the
	// player's turn the game waits for a tap on a card.
	void PlayTurn()
	{
		ShowArrow();
		if (currentPlayer != 0) { StartCoroutine(ThrowDelay()); }
		else if (playalone && disabledplayer == 0) { NextPlayer(); }
	}

	IEnumerator ThrowDelay()
	{
		yield return new WaitForSeconds(0.5f);
		hands[currentPlayer].GetComponent<AIScript>().AIThrowDecider();
	}

	//called by the player's cards: throws the tapped card when it is a legal play.
	public void ThrowCard()
	{
		Transform card = EventSystem.current.currentSelectedGameObject.transform;
		if (!trumpdecided || currentPlayer != 0 || card.parent != hands[0] || deskTweenPos[0].childCount > 0) { return; }
		int type = card.GetComponent<Card>().cardTypeNumber;
		if (firstThrowedCard != null && type != firstThrowedCard.GetComponent<Card>().cardTypeNumber)
		{
			foreach (Transform other in hands[0])
			{
				if (other.GetComponent<Card>().cardTypeNumber == firstThrowedCard.GetComponent<Card>().cardTypeNumber) { return; }
			}
		}
		CardPutSoundPlay();
		throwedcardCount++;
		if (firstThrowedCard == null)
		{
			firstThrowedCard = card;
			foreach (Transform label in DecisionTextPanel.transform) { label.gameObject.SetActive(false); }
			foreach (Text textpoints in TrickPointsText) { textpoints.gameObject.SetActive(true); }
		}
		else
		{
			outofType[firstThrowedCard.GetComponent<Card>().cardTypeNumber - 1] = 1;
		}
		typeofThrowedCards.Add(type);
		numberofThrowedCards.Add(card.GetComponent<Card>()._cardnumber);
		deskTweenPos[0].SetAsLastSibling();
		card.SetParent(deskTweenPos[0]);
		card.DOLocalMove(Vector3.zero, 0.5f, false);
		card.DORotate(Vector3.zero, 0.5f, RotateMode.Fast).OnComplete(() => NextPlayer());
	}

	/// <summary>
	/// Runs when a thrown card lands, or when the lone maker's partner is passed over. A complete
	/// trick goes to its winner, who leads the next; after five tricks the hand is scored.
	/// </summary>
	public void NextPlayer()
	{
		highestTrump();
		if (throwedcardCount < (playalone ? 3 : 4))
		{
			currentPlayer = NextSeat(currentPlayer);
			PlayTurn();
			return;
		}
		tricks[whohastrick]++;
		TrickPointsText[whohastrick].text = tricks[whohastrick].ToString();
		foreach (Transform slot in deskTweenPos)
		{
			foreach (Transform card in slot) { Destroy(card.gameObject); }
		}
		firstThrowedCard = null;
		throwedcardCount = 0;
		hasTrump = false;
		currentPlayer = whohastrick;
		if (tricks[0] + tricks[1] + tricks[2] + tricks[3] < 5)
		{
			PlayTurn();
			return;
		}
		ScoreHand();
	}

	// Makers with 3 or 4 tricks score 1, with all five 2, or 4 alone; with fewer than 3 the
	// defenders score 2. A team reaching 10 wins the game and the points start again.
	void ScoreHand()
	{
		int team = makerPlayer % 2;
		int won = tricks[team] + tricks[team + 2];
		int points = won == 5 ? (playalone ? 4 : 2) : 1;
		if (won < 3)
		{
			team = 1 - team;
			points = 2;
		}
		teamPoints[team] += points;
		if (teamPoints[team] >= 10)
		{
			resultText.gameObject.SetActive(true);
			resultText.text = teamPoints[0] + " - " + teamPoints[1];
			FireworksSpawner.instance.fireworksTransformList = new List<Transform>(fireworksSpots);
			FireworksSpawner.instance.fireworksColors = new List<Color>(fireworksColors);
			FireworksSpawner.instance.fireworksCount = 5;
			AdManager.instance.ShowInterstitial();
			teamPoints[0] = 0;
			teamPoints[1] = 0;
		}
		// The bots' labels carry their team's points: bot 1 (seat 2) is "Us".
		for (int i = 0; i < 3; i++)
		{
			AINameGenerator.instance.ai_Names[i].text = PlayerPrefs.GetString("playername_" + i) + " " + teamPoints[i == 1 ? 0 : 1];
		}
		CleanGame();
		dealer = NextSeat(dealer);
		currentPlayer = NextSeat(dealer);
		StartHand();
	}

	/// <summary>
	/// Over the cards of this trick on the desk: sets hasTrump and whohastrick, and returns the
	/// number of the card that wins so far (the highest trump, else the highest of the led suit).
	/// </summary>
	public int highestTrump()
	{
		hasTrump = false;
		int highest = 0;
		for (int seat = 0; seat < 4; seat++)
		{
			foreach (Transform card in deskTweenPos[seat])
			{
				Card c = card.GetComponent<Card>();
				bool trump = c.cardTypeNumber == game_trump;
				if (trump && !hasTrump)
				{
					hasTrump = true;
					highest = 0;
				}
				if ((trump || !hasTrump && c.cardTypeNumber == firstThrowedCard.GetComponent<Card>().cardTypeNumber) && c._cardnumber > highest)
				{
					highest = c._cardnumber;
					whohastrick = seat;
				}
			}
		}
		return highest;
	}

	/// <summary>
	/// The highest number of that suit not yet played this hand. Trump holds 16, 15 and 9 to 14
	/// without its J; the same colour's suit lacks its J.
	/// </summary>
	public int heighestAvailable(int type)
	{
		int sameColorSuit = game_trump > 2 ? game_trump - 2 : game_trump + 2;
		for (int number = 16; number > 8; number--)
		{
			bool inSuit = number > 14 ? type == game_trump : number != 11 || (type != game_trump && type != sameColorSuit);
			if (inSuit && !Played(type, number)) { return number; }
		}
		return 0;
	}

	bool Played(int type, int number)
	{
		for (int i = 0; i < typeofThrowedCards.Count; i++)
		{
			if (typeofThrowedCards[i] == type && numberofThrowedCards[i] == number) { return true; }
		}
		return false;
	}

	/// <summary>
	/// How many cards of that suit were played this hand.
	/// </summary>
	public int heighestAvailableCount(int type)
	{
		return typeofThrowedCards.FindAll(t => t == type).Count;
	}

	/// <summary>
	/// Removes every card and firework burst, hides the labels, maker icons, trick points, panels and arrows, and resets
	/// the deal's state.
	/// </summary>
	public void CleanGame()
	{
		foreach (Transform hand in hands)
		{
			foreach (Transform card in hand) { Destroy(card.gameObject); }
		}
		foreach (Transform slot in deskTweenPos)
		{
			foreach (Transform card in slot) { Destroy(card.gameObject); }
		}
		foreach (Transform card in deckHolder.transform) { Destroy(card.gameObject); }
		foreach (GameObject burst in GameObject.FindGameObjectsWithTag("FireWorks")) { Destroy(burst); }
		foreach (Transform label in DecisionTextPanel.transform) { label.gameObject.SetActive(false); }
		foreach (GameObject maker in MakerSprites) { maker.SetActive(false); }
		foreach (Text textpoints in TrickPointsText)
		{
			textpoints.text = "0";
			textpoints.gameObject.SetActive(false);
		}
		foreach (Transform pointer in pointerArrows) { pointer.gameObject.SetActive(false); }
		trumpText.gameObject.SetActive(false);
		offerPanel.SetActive(false);
		trumpPanel.SetActive(false);
		choiceCount = 0;
		propositial_trumpdecide = false;
		game_trump = 0;
		trumpdecided = false;
		playalone = false;
		firstThrowedCard = null;
		throwedcardCount = 0;
		hasTrump = false;
		typeofThrowedCards.Clear();
		numberofThrowedCards.Clear();
		outofType = new int[4];
		tricks = new int[4];
	}

	public void CardPutSoundPlay()
	{
		cardSound.Play();
	}

	public void SaveMyPrefs(string coins)
	{
		PlayerPrefs.SetString("TotalCoins", coins);
	}
}
