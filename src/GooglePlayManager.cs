/*
 * Activates the Play Games platform and starts sign-in when the object wakes; later calls go
 * through that same platform instance. Sign-in and score-report outcomes only reach the log, so
 * nothing else in the game reacts to a failure.
 */
using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Signs in to Play Games at start, reports scores to the leaderboard and shows it.
/// </summary>
public class GooglePlayManager : Singleton<GooglePlayManager>
{
    private const string K_LeaderboardId = "leaderboard_best_score";

    public override void Awake()
    {
        base.Awake();
        PlayGamesPlatform.Activate();
        PlayGamesPlatform.Instance.Authenticate((success) =>
        {
            Debug.Log(success ? "Play Games: signed in" : "Play Games: sign-in failed");
        });
    }

    public void CheckScore(int score)
    {
        // The int score widens to long here, and a failed report is not retried.
        PlayGamesPlatform.Instance.ReportScore(score, K_LeaderboardId, (success) =>
        {
            Debug.Log(success ? "Play Games: score " + score + " reported" : "Play Games: could not report score " + score);
        });
    }

    public void ShowRanking()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI();
    }
}
