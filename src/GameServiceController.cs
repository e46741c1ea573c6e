using GooglePlayGames;
using UnityEngine;

public class GameServiceController : SingletonParent<GameServiceController>
{
    public void ReportScore(int score, string tag)
    {
        PlayGamesPlatform.Instance.ReportScore(score, GPGSIds.leaderboard_high_score, tag);
    }

    public void ShowLeaderboard()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_high_score);
    }
}
