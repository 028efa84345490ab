/*
 * Builds the table scene entirely in code. Build resets the player loop, then makes a root canvas
 * and an event system, and adds each manager component on its own object. It then fills the
 * managers' fields with child objects, labels, sprites and string lists, and binds every button's
 * onClick. Each runs its factory for indices 0 up to count minus one, in order, so the lists it
 * returns line up with seat, suit and text numbers. Program.Main calls Build once, before the
 * first RunUntilIdle.
 */
using System.Collections.Generic;
using TalroDor;
using TalroDor.Ads;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the objects that the game's table scene holds, with the fields their scripts read, and
/// wires each button to the method that the scene's onClick calls. The player loop then wakes them
/// in creation order: GameManager and AINameGenerator before LanguageManager.
/// </summary>
public static class TableScene
{
	/// <summary>
	/// Parent of nearly every visible object; set at the start of Build and used by the rest of
	/// that call.
	/// </summary>
	static Transform canvas;

	/// <summary>
	/// Parents the object first, then sets its active flag; a null parent leaves it at the scene
	/// root.
	/// </summary>
	static GameObject Make(string name, Transform parent, bool active = true)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.SetParent(parent);
		gameObject.SetActive(active);
		return gameObject;
	}

	static Text Label(string name, Transform parent, string text = "", bool active = true)
	{
		Text label = Make(name, parent, active).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// A label made with a null parent is moved under the button, so it shows and hides with the
	/// button's panel; with no label, the ?. skips the move.
	/// </summary>
	static GameObject Button(string name, Transform parent, UnityAction onClick, Text label = null)
	{
		GameObject button = Make(name, parent);
		button.AddComponent<Button>().onClick.AddListener(onClick);
		label?.transform.SetParent(button.transform);
		return button;
	}

	static List<T> Each<T>(int count, System.Func<int, T> make)
	{
		List<T> list = new List<T>();
		for (int i = 0; i < count; i++) { list.Add(make(i)); }
		return list;
	}

	/// <summary>
	/// The sprite carries only a name; card object names and the printed Images line come from
	/// these names.
	/// </summary>
	static Sprite Art(string name)
	{
		return new Sprite { name = name };
	}

	public static void Build()
	{
		PlayerLoop.Reset();
		canvas = Make("Canvas", null).transform;
		canvas.gameObject.AddComponent<Canvas>();
		// GameManager.ThrowCard reads EventSystem.current to find the tapped card, so this object
		// has to exist.
		Make("EventSystem", null).AddComponent<EventSystem>();

		GameManager game = Make("GameManager", null).AddComponent<GameManager>();
		AINameGenerator names = Make("AINameGenerator", null).AddComponent<AINameGenerator>();
		LanguageManager language = Make("LanguageManager", null).AddComponent<LanguageManager>();

		game.hands = Each(4, i => Make("Hand" + i, canvas).transform);
		// Seat 0, the player, gets no AIScript; GameManager fetches one from hands[currentPlayer]
		// on AI turns.
		for (int i = 1; i < 4; i++) { game.hands[i].gameObject.AddComponent<AIScript>(); }
		game.deskTweenPos = Each(4, i => Make("Desk" + i, canvas).transform);
		game.DecisionTextPanel = Make("DecisionTextPanel", canvas);
		// The returned list is dropped: these labels matter only as children of the panel, and
		// ShowDecision writes the player's status into child 0.
		Each(4, i => Label("Decision" + i, game.DecisionTextPanel.transform, "", false));
		game.TrickPointsText = Each(4, i => Label("Tricks" + i, canvas, "0", false));
		game.MakerSprites = Each(4, i => Make("Maker" + i, canvas, false));
		game.pointerArrows = Make("PointerArrows", canvas).transform;
		// Child order is seat order: ShowArrow activates child currentPlayer, and PrintScreen
		// reports the index of the active arrow.
		Each(4, i => Make("Arrow" + i, game.pointerArrows, false));
		game.deckHolder = Make("Deck", canvas, false);
		game.trumpText = Label("TrumpLabel", canvas, "", false);
		game.coinText = Label("Coins", canvas, "0");
		game.coinText1 = Label("Coins1", canvas, "0");
		game.resultText = Label("Result", canvas, "", false);
		string[] suits = { "D", "C", "H", "S" };
		string[] ranks = { "9", "10", "J", "Q", "K", "A" };
		// Index i gives rank i % 6 and suit i / 6, matching NewCard. For example, i = 8 gives
		// "JC", which NewCard makes suit 8 / 6 + 1 = 2 (clubs) and number 8 % 6 + 9 = 11.
		game.cardSprites = Each(24, i => Art(ranks[i % 6] + suits[i / 6]));
		game.cardBack = Art("Back");
		game.cardSound = Make("CardSound", null).AddComponent<AudioSource>();

		// The order of this list is the index into every language list below: OrderUp, Pass, trump
		// panel title, second Pass, Help, score panel text.
		List<Text> texts = new List<Text>();
		game.offerPanel = Make("OfferPanel", canvas, false);
		texts.Add(Label("OrderUpLabel", null));
		Button("OrderUp", game.offerPanel.transform, game.OrderUp, texts[0]);
		texts.Add(Label("PassLabel", null));
		Button("Pass", game.offerPanel.transform, game.Pass, texts[1]);
		game.trumpPanel = Make("TrumpPanel", canvas, false);
		texts.Add(Label("TrumpPanelTitle", game.trumpPanel.transform));
		string[] suitNames = { "Diamonds", "Clubs", "Hearts", "Spades" };
		// Each call of the lambda captures its own i, so Diamonds calls SelectTrump(1) and Spades
		// calls SelectTrump(4). TrumpSelectLimiter hides button i when i + 1 is the offered suit.
		game.suitButtons = Each(4, i => Button(suitNames[i], game.trumpPanel.transform, () => game.SelectTrump(i + 1)));
		texts.Add(Label("PassLabel2", null));
		// texts[3] is PassLabel2, because texts[2] is the panel title; both Pass buttons share one
		// name and call game.Pass.
		Button("Pass", game.trumpPanel.transform, game.Pass, texts[3]);

		names.names = new List<string> { "Ahmet", "Ayşe", "Mehmet", "Zeynep" };
		names.eng_Names = new List<string> { "John", "Emma", "Oliver", "Mia" };
		names.ger_names = new List<string> { "Hans", "Greta", "Lukas", "Anna" };
		names.spain_names = new List<string> { "Carlos", "Lucía", "Mateo", "Sofía" };
		names.names1 = new List<string>();
		names.eng_Names1 = new List<string>();
		names.ger_names1 = new List<string>();
		names.spain_names1 = new List<string>();
		// ScoreHand writes ai_Names[i] for i from 0 to 2 with the points of seat i + 1's team.
		names.ai_Names = Each(3, i => Label("Name" + (i + 1), canvas)).ToArray();

		TutorialScript tutorial = Make("Tutorial", null).AddComponent<TutorialScript>();
		texts.Add(Label("HelpLabel", null));
		Button("Help", canvas, tutorial.HelpButton, texts[4]);
		Transform panel = Make("TutorialPanel", canvas, false).transform;
		tutorial.circle1 = Make("Circle1", panel).transform;
		tutorial.circle2 = Make("Circle2", panel).transform;
		tutorial.firstpage = Make("FirstPage", panel, false).transform;
		tutorial.tutoTexts = Each(3, i => Label("TutoText" + i, tutorial.firstpage));
		tutorial.cardImages = Each(7, i => Make("TutoCard" + i, tutorial.firstpage).AddComponent<Image>());
		Button("NextButtonTutorial", panel, tutorial.NextButtonTutorial);
		Button("TutoScore", panel, tutorial.TutoScore);
		tutorial.ScorePanel = Make("ScorePanel", panel, false);
		texts.Add(Label("ScorePanelText", tutorial.ScorePanel.transform));
		Button("PlayButton", tutorial.ScorePanel.transform, tutorial.PlayButton);

		language.textsToChange = texts;
		language.engList = new List<string> { "Order up", "Pass", "Name trump", "Pass", "How to play", "The first team to 10 points wins." };
		language.turkishList = new List<string> { "Koz yap", "Pas", "Koz seç", "Pas", "Nasıl oynanır", "10 puana ilk ulaşan takım kazanır." };
		language.germanList = new List<string> { "Bestellen", "Passen", "Trumpf wählen", "Passen", "Spielanleitung", "Das erste Team mit 10 Punkten gewinnt." };
		language.spanishList = new List<string> { "Pedir", "Paso", "Elegir triunfo", "Paso", "Cómo jugar", "Gana el primer equipo en llegar a 10 puntos." };
		// Five empty slots, so indices 0 to 4 exist. ShowDecision reads 1, 2 and 4, which are
		// Pass, Order up and Names trump in each status list below.
		language.statusTexts = new List<string>(new string[5]);
		language.engStatuses = new List<string> { "Thinking", "Pass", "Order up", "Alone", "Names trump" };
		language.trStatuses = new List<string> { "Düşünüyor", "Pas", "Koz yaptı", "Yalnız", "Koz seçti" };
		language.geStatuses = new List<string> { "Überlegt", "Passe", "Bestellt", "Allein", "Wählt Trumpf" };
		language.spStatuses = new List<string> { "Pensando", "Paso", "Pide", "Solo", "Elige triunfo" };
		// UpdateTrump reads trumpTxt[game_trump - 1], so each suit list follows the order
		// diamonds, clubs, hearts, spades.
		language.trumpTxt = new List<string>(new string[4]);
		language.en_trumpTxt = new List<string> { "Trump: Diamonds", "Trump: Clubs", "Trump: Hearts", "Trump: Spades" };
		language.tr_trumpTxt = new List<string> { "Koz: Karo", "Koz: Sinek", "Koz: Kupa", "Koz: Maça" };
		language.ge_trumpTxt = new List<string> { "Trumpf: Karo", "Trumpf: Kreuz", "Trumpf: Herz", "Trumpf: Pik" };
		language.sp_trumpTxt = new List<string> { "Triunfo: Diamantes", "Triunfo: Tréboles", "Triunfo: Corazones", "Triunfo: Picas" };
		foreach (string name in new[] { "Turkish", "English", "German", "Spanish" })
		{
			// All four language buttons get the same argument-less listener; only their names
			// differ.
			Button(name, canvas, language.SelectLanguage);
		}

		FireworksSpawner fireworks = Make("FireworksSpawner", null).AddComponent<FireworksSpawner>();
		fireworks.fireworksPrefab = Make("Fireworks", null);
		// Three Image children under the prefab. PrintScreen reads the colour of the first child's
		// Image in each burst tagged FireWorks.
		Each(3, i => Make("Spark" + i, fireworks.fireworksPrefab.transform).AddComponent<Image>());
		fireworks.fireworksColors = new List<Color> { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0), new Color(1, 0, 1), new Color(0, 1, 1) };
		fireworks.fireworksTransformList = Each(6, i => Make("Spot" + i, canvas).transform);
		// The spots sit 100 apart along y = 200: i = 0 gives x = -250, and i = 5 gives x = 250.
		// GameManager.Start copies these spots and colours, and ScoreHand restores them before a
		// win's bursts.
		for (int i = 0; i < 6; i++) { fireworks.fireworksTransformList[i].localPosition = new Vector3(i * 100 - 250, 200, 0); }
		fireworks.timeForInstantiate = 0.5f;

		SpriteAnimator animator = Make("Loading", canvas).AddComponent<SpriteAnimator>();
		animator.animationSprites = Each(4, i => Art("Frame" + i)).ToArray();
		animator.childImage = Make("LoadingImage", animator.transform).AddComponent<Image>();

		Make("GamesDatas", null).AddComponent<GamesDatas>();
		GameService service = Make("GameService", null).AddComponent<GameService>();
		service.signInButton = Button("SignIn", canvas, service.ConnectButtonPress);
		service.signInButton1 = Button("SignIn1", canvas, service.ConnectButtonPress);
		service.leaderboardButton = Button("Leaderboard", canvas, service.showLeaderBoard);
		service.leaderboardButton1 = Button("Leaderboard1", canvas, service.showLeaderBoard);
		// GameManager.Start looks up GameService with FindObjectOfType and calls
		// AdManager.instance, so both are made in this same Build call.
		Make("AdManager", null).AddComponent<AdManager>();
		Make("AdsManager", null).AddComponent<AdsManager>();
		Button("MoreGames", canvas, Make("OpenMoreGames", null).AddComponent<OpenMoreGames>().OnClicked);
	}
}
