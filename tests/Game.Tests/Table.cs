using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the start's table scene in a save folder of its own, and lays chosen cards.
/// </summary>
static class Table
{
	public static GameManager game
	{
		get { return GameManager.instance; }
	}

	// Builds the scene and runs its first frame: Awake, Start and the first deal.
	public static GameManager Launch(int dealer = 3, string folder = null, string lang = "en_US.UTF-8")
	{
		Environment.SetEnvironmentVariable("LANG", lang);
		Application.persistentDataPath = folder ?? Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		TableScene.Build();
		UnityEngine.Object.FindObjectOfType<GameManager>().dealer = dealer;
		PlayerLoop.Frame();
		return game;
	}

	public static GameManager Relaunch(string lang = "en_US.UTF-8")
	{
		PlayerLoop.Quit();
		return Launch(3, Application.persistentDataPath, lang);
	}

	// A card named as the start names it: rank then suit, such as 10D or JS.
	public static Transform Card(string name, Transform parent)
	{
		GameObject cardObject = new GameObject(name);
		Card card = cardObject.AddComponent<Card>();
		card.cardTypeNumber = "DCHS".IndexOf(name[^1]) + 1;
		card._cardnumber = Array.IndexOf(new[] { "9", "10", "J", "Q", "K", "A" }, name[..^1]) + 9;
		card.cardSprite = game.cardSprites.Find(s => s.name == name);
		cardObject.AddComponent<Image>();
		cardObject.AddComponent<Button>().onClick.AddListener(game.ThrowCard);
		cardObject.transform.SetParent(parent);
		return cardObject.transform;
	}

	// Replaces the dealt hands, seat by seat, and the offered card.
	public static void Rig(string offered, params string[] hands)
	{
		foreach (Transform card in game.hands.SelectMany(h => h.Cast<Transform>()).Concat(game.deckHolder.transform.Cast<Transform>()).ToList())
		{
			UnityEngine.Object.Destroy(card.gameObject);
		}
		for (int seat = 0; seat < hands.Length; seat++)
		{
			foreach (string name in hands[seat].Split(' ', StringSplitOptions.RemoveEmptyEntries)) { Card(name, game.hands[seat]); }
		}
		game.offeredCard = Card(offered, game.deckHolder.transform);
		game.propositial_trump = game.offeredCard.GetComponent<Card>().cardTypeNumber;
	}

	// Lays a card of this trick on a seat's desk slot, with the game's bookkeeping.
	public static void Desk(int seat, string name)
	{
		Transform card = Card(name, game.deskTweenPos[seat]);
		game.firstThrowedCard = game.firstThrowedCard ?? card;
		game.typeofThrowedCards.Add(card.GetComponent<Card>().cardTypeNumber);
		game.numberofThrowedCards.Add(card.GetComponent<Card>()._cardnumber);
		game.throwedcardCount++;
	}

	// A new table in play: the deal cleared, trump decided, seats holding the given cards.
	public static void Play(int trump, params string[] hands)
	{
		Launch();
		game.CleanGame();
		Rig("9D", hands);
		game.game_trump = trump;
		game.trumpdecided = true;
		game.addBowers();
	}

	public static void Run(float seconds)
	{
		for (float start = Time.time; Time.time < start + seconds - 0.001f;) { PlayerLoop.Frame(); }
	}

	public static string Cards(Transform holder)
	{
		return string.Join(" ", holder.Cast<Transform>().Select(card => card.name));
	}

	public static string Output(Action action, bool errors = false)
	{
		StringWriter writer = new StringWriter();
		TextWriter old = errors ? Console.Error : Console.Out;
		if (errors) Console.SetError(writer); else Console.SetOut(writer);
		try { action(); }
		finally { if (errors) Console.SetError(old); else Console.SetOut(old); }
		return writer.ToString();
	}
}
