using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class GooglePlayGamesFunctions
{
    /// <summary>
    /// Signs in to Google Play and keeps the result in PlayerData.signedInToGoogle. Once signed in the
    /// scene loads again, so its Google Play objects show (ShowHideGooglePlayGames) and the best
    /// scores are uploaded (SetupPlayerData).
    /// </summary>
    public static void SignIn()
    {
        PlayGamesPlatform.Instance.Authenticate(delegate (bool success) {
            PlayerData.signedInToGoogle = success;
            Debug.Log("Google Play sign-in " + (success ? "succeeded" : "failed"));
            if (success)
                SceneManager.LoadScene(Application.loadedLevel);
        });
    }

    /// <summary>
    /// Reports the saved best scores to their leaderboards: the highest score named after its
    /// batter (so the cricketers must be in), and the World T20 2016 and NPL 2016 bests as
    /// "cricketer-balls-team-Legend", as UI_WorldT20BatterStats reads them.
    /// </summary>
    public static void UploadBestScores()
    {
        PlayerStats s = PlayerData.statistics;
        if (s.highestScore > 0)
            PlayGamesPlatform.Instance.ReportScore(s.highestScore, GPGStr.leaderboard_CWC_HighestBatterScore, DownloadTeamsData.MakeCricketer(s.highestScoreCricketer).PrefName() + "-" + s.highestScoreBalls, delegate (bool success) { });
        if (s.highestScore_WorldT202016 > 0)
            PlayGamesPlatform.Instance.ReportScore(s.highestScore_WorldT202016, GPGStr.leaderboard_WorldT20Batters, s.highestScoreCricketer_WorldT202016 + "-" + s.highestScoreBalls_WorldT202016 + "-" + s.highestScoreTeam_WorldT202016 + "-" + Match.DifficultyMode.Legend, delegate (bool success) { });
        if (s.highestScore_IPL2016 > 0)
            PlayGamesPlatform.Instance.ReportScore(s.highestScore_IPL2016, GPGStr.leaderboard_IPL2016Batters, s.highestScoreCricketer_IPL2016 + "-" + s.highestScoreBalls_IPL2016 + "-" + s.highestScoreTeam_IPL2016 + "-" + Match.DifficultyMode.Legend, delegate (bool success) { });
    }
}
