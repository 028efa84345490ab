/*
 * Picks names for three computer opponents from a pool for the selected language, shows each with
 * a team score in UI text slots, and saves the result in PlayerPrefs so later runs show the same
 * labels. Start fills working copies of the source lists, then ReName draws from them, removing
 * each pick so the three differ, and refills them afterwards. A saved flag key decides whether to
 * draw fresh names or reload the saved labels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AINameGenerator : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds the last instance to wake.
    /// </summary>
    public static AINameGenerator instance;
    public List<string> names;
    public List<string> eng_Names;
    public List<string> ger_names;
    public List<string> spain_names;

    /// <summary>
    /// Working copies that ReName draws from and shrinks; RestoreNames refills them from the source
    /// lists.
    /// </summary>
    public List<string> names1;
    public List<string> eng_Names1;
    public List<string> ger_names1;
    public List<string> spain_names1;
    /// <summary>
    /// Needs at least three entries, because ReName writes indices 0 to 2.
    /// </summary>
    public Text[] ai_Names;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        RestoreNames();
        ReName();
    }

    /// <summary>
    /// Clears before copying, so repeated calls give one copy of each source list rather than
    /// growing duplicates.
    /// </summary>
    public void RestoreNames()
    {
        names1.Clear();
        eng_Names1.Clear();
        ger_names1.Clear();
        spain_names1.Clear();
        foreach (string item in names)
        {
            names1.Add(item);
        }
        foreach (string item in eng_Names)
        {
            eng_Names1.Add(item);
        }
        foreach (string item in ger_names)
        {
            ger_names1.Add(item);
        }
        foreach (string item in spain_names)
        {
            spain_names1.Add(item);
        }
    }

    public void ReName()
    {
        Debug.Log("NUM OF PLAYED GAMES:" + GameManager.instance.choiceCount);
        // Saved names are dropped when no choice has been counted yet or a language switch is
        // pending; resetting the flag makes the switch force only one redraw.
        if ((GameManager.instance.choiceCount == 0 && PlayerPrefs.HasKey("BotNames")) || LanguageManager.instance.changing)
        {
            LanguageManager.instance.changing = false;
            PlayerPrefs.DeleteKey("BotNames");
        }
        if (!PlayerPrefs.HasKey("BotNames"))
        {
            for (int i = 0; i < 3; i++)
            {
                switch (LanguageManager.instance.selectedLanguage)
                {
                    case LanguageManager.Languages.Turkish:
                        // The int overload excludes the upper bound, so the index runs from 0 to
                        // Count-1; the working list must hold at least three names.
                        int random = Random.Range(0, names1.Count);
                        // Slot 1 shows team 0's points and slots 0 and 2 show team 1's, e.g. i=2
                        // keeps team 1.
                        int team = 1;
                        if (i == 1)
                        {
                            team = 0;
                        }

                        PlayerPrefs.SetString("playername_" + i, names1[random]);

                        ai_Names[i].text = names1[random] + " " + GameManager.instance.teamPoints[team];
                        // Removing the pick keeps the three names distinct within one call.
                        names1.RemoveAt(random);
                        break;
                    case LanguageManager.Languages.English:
                        int random2 = Random.Range(0, eng_Names1.Count);
                        int team2 = 1;
                        if (i == 1)
                        {
                            team2 = 0;
                        }
                        PlayerPrefs.SetString("playername_" + i, eng_Names1[random2]);
                        ai_Names[i].text = eng_Names1[random2] + " " + GameManager.instance.teamPoints[team2];
                        eng_Names1.RemoveAt(random2);
                        break;
                    case LanguageManager.Languages.German:
                        int random3 = Random.Range(0, ger_names1.Count);
                        int team3 = 1;
                        if (i == 1)
                        {
                            team3 = 0;
                        }
                        PlayerPrefs.SetString("playername_" + i, ger_names1[random3]);
                        ai_Names[i].text = ger_names1[random3] + " " + GameManager.instance.teamPoints[team3];
                        ger_names1.RemoveAt(random3);
                        break;
                    case LanguageManager.Languages.Spanish:
                        int random4 = Random.Range(0, spain_names1.Count);
                        int team4 = 1;
                        if (i == 1)
                        {
                            team4 = 0;
                        }
                        PlayerPrefs.SetString("playername_" + i, spain_names1[random4]);
                        ai_Names[i].text = spain_names1[random4] + " " + GameManager.instance.teamPoints[team4];
                        spain_names1.RemoveAt(random4);
                        break;
                    // Other languages leave the slots' text unchanged.
                    default:
                        break;
                }
            }

            // Stores the whole label, score included, so the else branch restores the score shown
            // when the names were picked.
            PlayerPrefs.SetString("Bot_1_Name", ai_Names[0].text);
            PlayerPrefs.SetString("Bot_2_Name", ai_Names[1].text);
            PlayerPrefs.SetString("Bot_3_Name", ai_Names[2].text);
            PlayerPrefs.SetInt("BotNames", 1);
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                ai_Names[i].text =PlayerPrefs.GetString("Bot_" + (i + 1).ToString() +"_Name");
            }

        }
        // Refills the working lists so the next draw starts from the full pools.
        RestoreNames();
    }

}
