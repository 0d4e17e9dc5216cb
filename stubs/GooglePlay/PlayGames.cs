// Stand-in for Google Play Games (GooglePlayGames); not the service: one local player, whose sign-in succeeds unless a setting makes it fail;
// reported scores are kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        static PlayGamesPlatform instance;

        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

        static bool? signInFails;
        bool authenticated;

        /// <summary>Sign-in fails (env CRICKET_GOOGLE_SIGNIN_FAIL=1).</summary>
        public static bool SignInFails
        {
            get { return signInFails ?? (bool)(signInFails = Environment.GetEnvironmentVariable("CRICKET_GOOGLE_SIGNIN_FAIL") == "1"); }
            set { signInFails = value; }
        }

        /// <summary>For tests: signs out, forgets the reports and re-reads the SignInFails setting.</summary>
        public static void Reset()
        {
            instance = null;
            signInFails = null;
            ReportedScores.Clear();
            ReportedProgress.Clear();
        }

        /// <summary>Signs the local player in unless SignInFails; the callback gets the result on the next frame.</summary>
        public void Authenticate(Action<bool> callback)
        {
            bool success = authenticated = !SignInFails;
            Host.Post(() => callback(success));
        }

        /// <summary>The signed-in player's name, empty when signed out.</summary>
        public string GetUserDisplayName() { return authenticated ? "Player" : string.Empty; }

        /// <summary>The leaderboard's scores on the next frame, best first: one a player (the local player's best reported score),
        /// none when signed out.</summary>
        public void LoadScores(string leaderboardId, Action<PlayGamesScore[]> callback)
        {
            PlayGamesScore[] scores = ReportedScores.Where(s => authenticated && s.leaderboardID == leaderboardId).OrderByDescending(s => s.value).Take(1).ToArray();
            Host.Post(() => callback(scores));
        }

        /// <summary>Every score reported, oldest first.</summary>
        public static readonly List<PlayGamesScore> ReportedScores = new List<PlayGamesScore>();

        /// <summary>Keeps the score; the callback gets success on the next frame.</summary>
        public void ReportScore(long score, string board, string metadata, Action<bool> callback)
        {
            ReportedScores.Add(new PlayGamesScore(board, score, metadata));
            Host.Post(() => callback(true));
        }

        /// <summary>Every achievement progress reported (id, progress), oldest first.</summary>
        public static readonly List<KeyValuePair<string, double>> ReportedProgress = new List<KeyValuePair<string, double>>();

        /// <summary>Keeps the progress; the callback gets success on the next frame.</summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            ReportedProgress.Add(new KeyValuePair<string, double>(achievementID, progress));
            Host.Post(() => callback(true));
        }
    }

    public class PlayGamesScore
    {
        public PlayGamesScore(string leaderboardID, long value, string metaData)
        {
            this.leaderboardID = leaderboardID;
            this.value = value;
            this.metaData = metaData;
        }

        public string leaderboardID { get; private set; }
        public long value { get; private set; }
        public string metaData { get; private set; }
    }
}
