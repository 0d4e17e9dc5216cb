// Stand-in for Google Play Games (GooglePlayGames); not the service: reported scores are kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        static PlayGamesPlatform instance;

        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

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
