/*
 * Signs the player in unless an earlier failed attempt stored SignInDeclined as 1, and hands
 * sign-out and the leaderboard view to PlayGamesPlatform.
 */
using GooglePlayGames;
using UnityEngine;

public static class PlayGamesScript
{
	public static void Init()
	{
		if(PlayerPrefs.GetInt("SignInDeclined") == 1)
		{
			return;
		}

		Social.localUser.Authenticate(success =>
		{
			if(!success)
			{
				PlayerPrefs.SetInt("SignInDeclined", 1);
			}
		});
	}

	public static void Logout()
	{
		PlayGamesPlatform.Instance.SignOut();
	}

	public static void ShowLeaderboardUI(string leaderboardId)
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardId);
	}
}
