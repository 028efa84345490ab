/*
 * Runs a help tutorial that steps through the four trump suits, numbered 1 diamonds, 2 clubs, 3
 * hearts and 4 spades, as the captions show. HelpButton opens the panel and resets suitCount. Each
 * NextButtonTutorial call advances the count and calls Init for suits 1 to 4, then hands over to
 * TutoScore on the fifth press. Init writes three captions in the current LanguageManager language
 * and fills cardImages from GameManager.cardSprites, which holds six sprites per suit. While
 * tutorial is true, Update spins the two circles.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class TutorialScript : MonoBehaviour
{

	public static TutorialScript instance;
	public List<Image> cardImages;
	public GameObject ScorePanel;
	public int suitCount;
	public bool tutorial;
	public List<Text> tutoTexts;
	public Transform circle1, circle2, firstpage;

	void Awake()
	{
		instance = this;
	}
	private void Update()
	{
		if (tutorial) {
			// Rotates at 60 degrees per second whatever the frame rate, which is about 1 degree
			// per frame at 60 fps.
			circle1.Rotate(0, 0, 1 * Time.deltaTime * 60);
			circle2.Rotate(0, 0, 1 * Time.deltaTime * 60);
		}
	}
	public void Init(int cardType) {
		switch (LanguageManager.instance.selectedLanguage)
		{
			case LanguageManager.Languages.English:
				switch (cardType)
				{
					case 1:
						tutoTexts[0].text = "If trump is diamonds...";
						tutoTexts[1].text = "DIAMONDS - J";
						tutoTexts[2].text = "HEARTS - J";
						break;
					case 2:
						tutoTexts[0].text = "If trump is clubs...";
						tutoTexts[1].text = "CLUBS - J";
						tutoTexts[2].text = "SPADES - J";
						break;
					case 3:
						tutoTexts[0].text = "If trump is hearts...";
						tutoTexts[1].text = "HEARTS - J";
						tutoTexts[2].text = "DIAMONDS - J";
						break;
					case 4:
						tutoTexts[0].text = "If trump is spades...";
						tutoTexts[1].text = "SPADES - J";
						tutoTexts[2].text = "CLUBS - J";
						break;
					default:
						break;
				}
				break;
			case LanguageManager.Languages.Turkish:
				switch (cardType)
				{
					case 1:
						tutoTexts[0].text = "Koz karo ise...";
						tutoTexts[1].text = "KARO - J";
						tutoTexts[2].text = "KUPA - J";
						break;
					case 2:
						tutoTexts[0].text = "Koz sinek ise...";
						tutoTexts[1].text = "SİNEK - J";
						tutoTexts[2].text = "MAÇA - J";
						break;
					case 3:
						tutoTexts[0].text = "Koz kupa ise...";
						tutoTexts[1].text = "KUPA - J";
						tutoTexts[2].text = "KARO - J";
						break;
					case 4:
						tutoTexts[0].text = "Koz maça ise...";
						tutoTexts[1].text = "MAÇA - J";
						tutoTexts[2].text = "SİNEK - J";
						break;
					default:
						break;
				}
				break;
			case LanguageManager.Languages.German:
				switch (cardType)
				{
					case 1:
						tutoTexts[0].text = "Wenn trumpf diamanten sind...";
						tutoTexts[1].text = "DIAMANTEN - J";
						tutoTexts[2].text = "HERZEN - J";
						break;
					case 2:
						tutoTexts[0].text = "Wenn trumpf clubs ist...";
						tutoTexts[1].text = "CLUBS - J";
						tutoTexts[2].text = "SPITZEN - J";
						break;
					case 3:
						tutoTexts[0].text = "Wenn trumpf herzen ist...";
						tutoTexts[1].text = "HERZEN - J";
						tutoTexts[2].text = "DIAMANTEN - J";
						break;
					case 4:
						tutoTexts[0].text = "Wenn trumpf spaten ist...";
						tutoTexts[1].text = "SPITZEN - J";
						tutoTexts[2].text = "CLUBS - J";
						break;
					default:
						break;
				}
				break;
			case LanguageManager.Languages.Spanish:
				switch (cardType)
				{
					case 1:
						tutoTexts[0].text = "Si el triunfo es diamantes...";
						tutoTexts[1].text = "DIAMANTES - J";
						tutoTexts[2].text = "COPAS - J";
						break;
					case 2:
						tutoTexts[0].text = "Si triunfo es clubes...";
						tutoTexts[1].text = "CLUBS - J";
						tutoTexts[2].text = "ESPADAS - J";
						break;
					case 3:
						tutoTexts[0].text = "Si triunfo es corazones...";
						tutoTexts[1].text = "COPAS - J";
						tutoTexts[2].text = "DIAMANTES - J";
						break;
					case 4:
						tutoTexts[0].text = "Si el triunfo es espadas...";
						tutoTexts[1].text = "ESPADAS - J";
						tutoTexts[2].text = "CLUBS - J";
						break;
					default:
						break;
				}
				break;
			default:
				break;
		}
		// The suit's block starts at (cardType - 1) * 6. Slots 6 and 5 take offsets 0 and 1, and
		// slots 4 to 1 take offsets 3 to 6; for clubs (base 6) that gives sprites 6, 7, 9, 10, 11
		// and 12. Offset 6 is the next suit's first sprite, which is why the count is checked; for
		// spades the check skips it. Slot 1 is set again after the loop.
		for (int i = 6; i > 0; i--)
		{
			if (i > 4)
			{
				cardImages[i].sprite = GameManager.instance.cardSprites[(cardType - 1) * 6 + 6 - i];
			}
			else
			{
				if ((cardType - 1) * 6 + (7 - i) < GameManager.instance.cardSprites.Count)
				{
					cardImages[i].sprite = GameManager.instance.cardSprites[(cardType - 1) * 6 + 7 - i];
				}
			}

		}

		// Adds 2 and wraps within 1 to 4, which pairs the trump with its same-colour suit: 1 gives
		// 3, 2 gives 4, 3 gives 1 and 4 gives 2.
		int sameColorSuit = cardType;
		sameColorSuit++;
		if (sameColorSuit > 4) { sameColorSuit = 1; }
		sameColorSuit++;
		if (sameColorSuit > 4) { sameColorSuit = 1; }
		// Slots 1 and 0 use offset 2, the one the loop skips, from the same-colour suit and the
		// trump suit.
		cardImages[1].sprite = GameManager.instance.cardSprites[(sameColorSuit - 1) * 6 + 2];
		cardImages[0].sprite = GameManager.instance.cardSprites[(cardType - 1) * 6 + 2];
	}

	/// <summary>
	/// Hides the score panel and its parent, which is the container that HelpButton shows.
	/// </summary>
	public void PlayButton()
	{
		ScorePanel.SetActive(false);
		ScorePanel.transform.parent.gameObject.SetActive(false);
	}
	public void TutoScore()
	{
		firstpage.gameObject.SetActive(false);
		tutorial = false;
		ScorePanel.SetActive(true);
	}

	public void HelpButton()
	{
		suitCount = 0;
		tutorial = true;
		ScorePanel.transform.parent.gameObject.SetActive(true);
	}

	/// <summary>
	/// A suitCount of 1 to 4 shows that suit's page. The fifth press ends the tutorial, and further
	/// presses keep calling TutoScore until HelpButton resets the count.
	/// </summary>
	public void NextButtonTutorial()
	{
		suitCount++;
		if (suitCount < 5)
		{
			firstpage.gameObject.SetActive(true);
			Init(suitCount);
		}
		else
		{
			TutoScore();
		}
	}
}
