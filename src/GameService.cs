/*
 * Connects the game to Google Play Games sign-in and its leaderboard, and keeps the sign-in and
 * leaderboard buttons matched to the result. Awake activates the Play Games platform before any of
 * the Init or button methods call Social.localUser.Authenticate. After a successful sign-in the
 * component sets GameManager's signed-in flag and swaps the buttons. On Android it also reads the
 * player's leaderboard score into GameManager as the coin total. The IsPlayerSignedBefore key in
 * PlayerPrefs, written after a manual Android sign-in, lets later launches authenticate without a
 * button press.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;
public class GameService : MonoBehaviour
{
	public GameObject signInButton;
	public GameObject signInButton1;
	public GameObject leaderboardButton;
	public GameObject leaderboardButton1;
	public Vector3 firstPosSignIn;
	public Vector3 firstPosLeaderBoard;
	public Vector3 firstPosTotalCoins;
	private void Awake()
	{
		// Activate makes Play Games the Social platform, so it has to run before the Authenticate
		// calls below.
		PlayGamesPlatform.Activate();
		TalroDor.social.LeaderboardManager.Init();
	}
	public void InitAfterSplash()
	{
		print("currentededed");
		leaderboardButton.SetActive(false);
		leaderboardButton1.SetActive(false);
		// Only Android without a stored IsPlayerSignedBefore key skips the automatic sign-in. The
		// buttons then stay as they are, with the leaderboard ones hidden above.
		if (Application.platform != RuntimePlatform.Android || (Application.platform == RuntimePlatform.Android && PlayerPrefs.HasKey("IsPlayerSignedBefore")))
		{
			// The sign-in buttons are hidden while authentication runs and shown again if it fails.
			signInButton.SetActive(false);
			signInButton1.SetActive(false);
			Social.localUser.Authenticate(delegate (bool success)
			{
				if (success)
				{
					print("succeciededed");
					if (Application.platform == RuntimePlatform.Android) {
						FindObjectOfType<GameManager>().isPlayerSignedIn = true;
						leaderboardButton.SetActive(true);
						leaderboardButton1.SetActive(true);
						signInButton.SetActive(false);
						signInButton1.SetActive(false);
						LoadLeaderboardInfo();
					}
					else {
						signInButton.SetActive(false);
						signInButton1.SetActive(false);
						FindObjectOfType<GameManager>().isPlayerSignedIn = true;
						leaderboardButton.SetActive(true);
						leaderboardButton1.SetActive(true);
					}
				}
				else
				{
					signInButton.SetActive(true);
					signInButton1.SetActive(true);
				}
			});
		}
	}
	/// <summary>
	/// Resets the buttons to the signed-out state so the player can press sign-in.
	/// </summary>
	public void InitAfterFirstLaunch()
	{
		leaderboardButton.SetActive(false);
		leaderboardButton1.SetActive(false);
		signInButton.SetActive(true);
		signInButton1.SetActive(true);
	}

	public void ConnectButtonPress()
	{
		signInButton.SetActive(false);
		signInButton1.SetActive(false);
		Social.localUser.Authenticate(delegate (bool success)
		{
			if (success)
			{
				if (Application.platform == RuntimePlatform.Android)
				{
					// Stored so that InitAfterSplash signs in automatically on later Android
					// launches.
					PlayerPrefs.SetInt("IsPlayerSignedBefore", 1);
					FindObjectOfType<GameManager>().isPlayerSignedIn = true;
					leaderboardButton.SetActive(true);
					leaderboardButton1.SetActive(true);
					signInButton1.SetActive(false);
					signInButton.SetActive(false);
					LoadLeaderboardInfo();
				}
				else {
					signInButton.SetActive(false);
					signInButton1.SetActive(false);
					FindObjectOfType<GameManager>().isPlayerSignedIn = true;
					leaderboardButton.SetActive(true);
					leaderboardButton1.SetActive(true);
				}
                        }
			else
			{
				signInButton.SetActive(true);
				signInButton1.SetActive(true);
			}
		});
	}
	public void showLeaderBoard()
	{
		TalroDor.social.LeaderboardManager.ShowLeaderboardUI();
	}
	static Action<LeaderboardScoreData> rq = null;
	public void LoadLeaderboardInfo()
	{
		// Requests up to 100 all-time public rows centred on the player. Only the player's own
		// score is read; its value becomes the coin total, is shown in both coin texts and is
		// saved through SaveMyPrefs.
		PlayGamesPlatform.Instance.LoadScores("YOUR_LEADERBOARD_ID",
		LeaderboardStart.PlayerCentered,
		100,
		LeaderboardCollection.Public,
		LeaderboardTimeSpan.AllTime, data =>
		{
			GameManager.instance.totalCoinOfPlayer = data.PlayerScore.value.ToString();
			GameManager.instance.coinText.text = data.PlayerScore.value.ToString();
			GameManager.instance.coinText1.text = data.PlayerScore.value.ToString();
			GameManager.instance.SaveMyPrefs(data.PlayerScore.value.ToString());
		});
	}
	private void OnPlayerConnected()
	{
		FindObjectOfType<GameManager>().isPlayerSignedIn = true;
		leaderboardButton.SetActive(true);
		PlayerPrefs.SetInt("IsPlayerSignedBefore", 1);
	}
}
