/*
 * Chooses the interface language and fills the on-screen texts and the shared status and trump
 * string lists from per-language lists. The choice is kept in PlayerPrefs under SelectedLanguage.
 * On first launch the language follows the device system language, with English as the fallback.
 * After that, the saved name is applied through SetSelectedLanguage, which also sets the changing
 * flag and asks AINameGenerator to restore and redo its names. Language buttons reach the same
 * path through their GameObject names.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LanguageManager : MonoBehaviour
{
	public static LanguageManager instance;
	public List<string> statusTexts;
	public List<string> engStatuses;
	public List<string> trStatuses;
	public List<string> spStatuses;
	public List<string> geStatuses;

	public enum Languages { Turkish, English, German, Spanish };
	public List<string> trumpTxt;
	public List<string> tr_trumpTxt;
	public List<string> en_trumpTxt;
	public List<string> ge_trumpTxt;
	public List<string> sp_trumpTxt;
	public List<Text> textsToChange;
	public Languages selectedLanguage;
	public List<string> engList;
	public List<string> spanishList;
	public List<string> germanList;
	public List<string> turkishList;
	public bool changing;
	private void Awake()
	{
		string s = Application.systemLanguage.ToString();
		instance = this;
		// First launch: Turkish, German and Spanish system languages map to themselves, and
		// anything else maps to English. This path does not set changing or call AINameGenerator.
		if (!PlayerPrefs.HasKey("SelectedLanguage")) {

			if (s == "Turkish") {
				PlayerPrefs.SetString("SelectedLanguage", "Turkish");
				selectedLanguage = Languages.Turkish;
			}
			else if (s == "German") {
				PlayerPrefs.SetString("SelectedLanguage", "German");
				selectedLanguage = Languages.German;
			}
			else if (s == "Spanish") {
				PlayerPrefs.SetString("SelectedLanguage", "Spanish");
				selectedLanguage = Languages.Spanish;
			}
			else {
				PlayerPrefs.SetString("SelectedLanguage", "English");
				selectedLanguage = Languages.English;
			}
			switch (selectedLanguage)
			{
				case Languages.English: LoadEnglish(); break;
				case Languages.German: LoadGerman(); break;
				case Languages.Spanish: LoadSpanish(); break;
				// Only Turkish reaches default, since the other three languages have their own
				// cases.
				default: LoadTurkish(); break;
			}
		}
		else
		{
			SetSelectedLanguage(PlayerPrefs.GetString("SelectedLanguage"));
		}
	}

	/// <summary>
	/// Each Load method copies by index, so every source list must hold at least as many entries as
	/// the list it fills. statusTexts and trumpTxt are overwritten in place, so code that reads
	/// them later sees the current language.
	/// </summary>
	void LoadTurkish()
	{
		for (int i = 0; i < textsToChange.Count; i++)
		{
			textsToChange[i].text = turkishList[i];
		}
		for (int i = 0; i < statusTexts.Count; i++)
		{
			statusTexts[i] = trStatuses[i];
		}
		for (int i = 0; i < trumpTxt.Count; i++)
		{
			trumpTxt[i] = tr_trumpTxt[i];
		}
		PlayerPrefs.SetString("SelectedLanguage", "Turkish");
	}
	void LoadEnglish()
	{
		for (int i = 0; i < textsToChange.Count; i++)
		{
			textsToChange[i].text = engList[i];
		}
		for (int i = 0; i < statusTexts.Count; i++)
		{
			statusTexts[i] = engStatuses[i];
		}
		for (int i = 0; i < trumpTxt.Count; i++)
		{
			trumpTxt[i] = en_trumpTxt[i];
		}
		PlayerPrefs.SetString("SelectedLanguage", "English");
	}
	void LoadGerman()
	{
		for (int i = 0; i < textsToChange.Count; i++)
		{
			textsToChange[i].text = germanList[i];
		}
		for (int i = 0; i < statusTexts.Count; i++)
		{
			statusTexts[i] = geStatuses[i];
		}
		for (int i = 0; i < trumpTxt.Count; i++)
		{
			trumpTxt[i] = ge_trumpTxt[i];
		}
		PlayerPrefs.SetString("SelectedLanguage", "German");
	}
	void LoadSpanish()
	{
		for (int i = 0; i < textsToChange.Count; i++)
		{
			textsToChange[i].text = spanishList[i];
		}
		for (int i = 0; i < statusTexts.Count; i++)
		{
			statusTexts[i] = spStatuses[i];
		}
		for (int i = 0; i < trumpTxt.Count; i++)
		{
			trumpTxt[i] = sp_trumpTxt[i];
		}
		PlayerPrefs.SetString("SelectedLanguage", "Spanish");
	}

	private void SetSelectedLanguage(string s)
	{
		// A name outside the four cases leaves selectedLanguage and the texts unchanged, but the
		// lines after the switch still run.
		switch (s)
		{
			case "Turkish":
				selectedLanguage = Languages.Turkish;
				LoadTurkish();
				break;
			case "English":
				selectedLanguage = Languages.English;
				LoadEnglish();
				break;
			case "German":
				selectedLanguage = Languages.German;
				LoadGerman();
				break;
			case "Spanish":
				selectedLanguage = Languages.Spanish;
				LoadSpanish();
				break;
		}
		changing = true;
		AINameGenerator.instance.RestoreNames();
		AINameGenerator.instance.ReName();
	}


	//called by button
	public void SelectLanguage()
	{
		// The pressed button's GameObject name is the language key, so it must read exactly
		// Turkish, English, German or Spanish.
		GameObject _button = EventSystem.current.currentSelectedGameObject;
		string s = _button.name;
		SetSelectedLanguage(s);
	}
}
