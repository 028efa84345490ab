/*
 * Loads the GameData record named by fileName through the Saver in JSON format on Awake, and logs
 * Saver's load and save events. The handlers are attached before loading so that this load is
 * logged, and detached in OnDestroy.
 */
using UnityEngine;
using SaveGameFree;

public class GamesDatas : MonoBehaviour
{

		public GameData demoData;
		public string fileName = "gameData";

		private void Awake ()
		{
				Saver.OnSaved += Saver_OnSaved;
				Saver.OnLoaded += Saver_OnLoaded;

				demoData = new GameData ();
				Saver.Initialize (FormatType.JSON);
				demoData = Saver.Load<GameData> (fileName);
		}

		void Saver_OnLoaded (object obj)
		{
				Debug.Log ("Loaded Successfully: " + obj.ToString ());
		}

		void Saver_OnSaved (object obj)
		{
				Debug.Log ("Saved Succesfully: " + obj.ToString ());
		}

		private void OnDestroy ()
		{
				Saver.OnSaved -= Saver_OnSaved;
				Saver.OnLoaded -= Saver_OnLoaded;
		}
		
}
