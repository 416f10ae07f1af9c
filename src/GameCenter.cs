/*
 * Wraps the platform social API for leaderboards. The constructor activates Google Play Games on
 * Android and picks the leaderboard id per platform. aceptado gates automatic login and score
 * reports, login records the last authentication result, and score holds the local user's loaded
 * leaderboard value for comparison with the saved best.
 */
using UnityEngine;
using GooglePlayGames;

public class GameCenter 
{
	public bool aceptado = false;
	bool login = false;
	string leaderboardId;
	public int score = 0;
	
	public GameCenter()
	{
		switch (Application.platform)
		{
				case RuntimePlatform.Android:
				PlayGamesPlatform.DebugLogEnabled = true;
				PlayGamesPlatform.Activate();
				leaderboardId = "YOUR_LEADERBOARD_ID";
				break;
				case RuntimePlatform.IPhonePlayer:
				leaderboardId = "HighScoreGemas";
				break;
				default:
					aceptado = false;
				break;
		}
	}
	
	public void Iniciar()
	{
		if(aceptado)
			LogIn();
	}
	
	public void LogIn()
	{
		Social.localUser.Authenticate((bool success) => {
			
			login = success;
		});

	}
	
	public void GetScore()
	{
		UnityEngine.Debug.Log("GetScores");
		if(login)
		{
			// The callback runs asynchronously, so score changes only after it returns; if no
			// entry matches the local user, score keeps its previous value.
			Social.LoadScores(leaderboardId, scores => 
			{
				if(scores.Length>0)
				{
					// The local user's entry is the leaderboard best.
					for(int i = 0; i < scores.Length; i++)
					{
						if(scores[i].userID == Social.localUser.id)
							score = (int)scores[i].value;
					}
				}
				else
				{
					Debug.Log("No scores loaded");
					score = 0;
				}
			});
		}
	}
	
	public void ShowLeaderBoards()
	{
		if(aceptado)
			Social.ShowLeaderboardUI();
		else
		{
			// When not yet accepted, it authenticates first, opens the leaderboard only on
			// success, and sets aceptado so later score reports go through.
			Social.localUser.Authenticate((bool success) => {
				
				login = success;
				if(success)
				{
					Social.ShowLeaderboardUI();
					aceptado = true;
				}
			});
		}
	}
	
	public void SaveScore(int _score)
	{
		if(aceptado)
			Social.ReportScore(_score, leaderboardId, (bool success) => {
				
				Debug.Log(success ? "Reported score successfully" : "Failed to report score");
			});
	}
}
