using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the table scene and plays the engine's part. Each line of standard input names
/// a button to click or a card of the player's hand to tap; after it the game runs until it waits
/// for the player, and the screen is printed.
/// </summary>
public static class Program
{
	public static void Main()
	{
		TableScene.Build();
		PlayerLoop.RunUntilIdle();
		PrintScreen();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0) continue;
			Console.WriteLine("> " + line);
			if (!PlayerLoop.Click(line)) Console.WriteLine("Nothing shown is named " + line);
			PlayerLoop.RunUntilIdle();
			PrintScreen();
		}
		PlayerLoop.Quit();
	}

	static string Cards(Transform holder)
	{
		return string.Join(" ", holder.Cast<Transform>().Select(card => card.name));
	}

	static void PrintScreen()
	{
		foreach (Text text in UnityEngine.Object.FindObjectsOfType(typeof(Text)))
		{
			if (text.text != "") Console.WriteLine(text.name + ": " + text.text);
		}
		GameManager game = GameManager.instance;
		Console.WriteLine("Turn: seat " + game.pointerArrows.Cast<Transform>().ToList().FindIndex(a => a.gameObject.activeSelf) + ", maker: seat " + game.MakerSprites.FindIndex(m => m.activeSelf));
		if (game.deckHolder.activeSelf) Console.WriteLine("Offered: " + Cards(game.deckHolder.transform));
		Console.WriteLine("Desk: " + string.Join(" | ", game.deskTweenPos.Select(Cards)));
		Console.WriteLine("Hand: " + Cards(game.hands[0]));
		IEnumerable<Image> images = UnityEngine.Object.FindObjectsOfType(typeof(Image)).Cast<Image>();
		Console.WriteLine("Images: " + string.Join(" ", images.Where(i => i.sprite != null && i.GetComponent<Card>() == null).Select(i => i.name + "=" + i.sprite.name)));
		GameObject[] bursts = GameObject.FindGameObjectsWithTag("FireWorks");
		IEnumerable<Color> colors = bursts.Select(burst => burst.transform.GetChild(0).GetComponent<Image>().color);
		if (bursts.Length > 0) Console.WriteLine("Fireworks: " + string.Join(" ", colors.Select(c => "RGB(" + c.r + "," + c.g + "," + c.b + ")")));
		IEnumerable<Button> buttons = UnityEngine.Object.FindObjectsOfType(typeof(Button)).Cast<Button>();
		Console.WriteLine("Buttons: " + string.Join(" ", buttons.Where(b => b.GetComponent<Card>() == null).Select(b => b.name)));
		Console.WriteLine();
	}
}
