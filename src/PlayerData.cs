using System;
using System.Collections.Generic;
using GooglePlayGames;

/// <summary>
/// The player's save as SaveLoad writes and reads it (sections by version, 1 to 13), plus the
/// state of this session. Starts as a new save.
/// </summary>
public static class PlayerData
{
    public enum TournamentType { Normal, Tournament, Sequence }

    /// <summary>
    /// The save format written; SaveLoad writes every section up to it.
    /// </summary>
    public static int version = 13;

    public static int credits;
    public static bool hasDisabledAds;
    public static List<int> unlockedTeams;
    public static List<TournamentSaveData> currentTournaments;
    public static PlayerStats statistics;
    public static Xperience xpa;
    public static AchivementData ach;
    public static List<int> purchasedTeams;
    public static LevelXP level;
    public static List<int> tournamentsWon;
    public static List<Trophy> trophies;
    public static List<UnlockCode> codesUsed;
    public static List<SequenceMatchesData> currentSequenceMatches;
    public static List<string> codesUsed_new;
    public static int squadVersion;
    public static string squadData;

    public static TournamentType currentTournamentType = TournamentType.Normal;
    public static bool signedInToGoogle;
    public static bool __IS_DEBUG;

    static PlayerData()
    {
        SetupNewPlayerSave();
    }

    /// <summary>
    /// Resets every saved value to a new player's. Statistics and trophies come before the
    /// achievements, which read them.
    /// </summary>
    public static void SetupNewPlayerSave()
    {
        credits = 0;
        hasDisabledAds = false;
        unlockedTeams = new List<int>();
        currentTournaments = new List<TournamentSaveData>();
        statistics = new PlayerStats();
        xpa = new Xperience();
        trophies = new List<Trophy>();
        ach = new AchivementData();
        purchasedTeams = new List<int>();
        level = new LevelXP(0, 0);
        tournamentsWon = new List<int>();
        codesUsed = new List<UnlockCode>();
        currentSequenceMatches = new List<SequenceMatchesData>();
        codesUsed_new = new List<string>();
        squadVersion = 0;
        squadData = string.Empty;
    }

    /// <summary>
    /// Keeps the tournament in the save, in place of an earlier one of the same name.
    /// </summary>
    public static void AddTournamentToSave(TournamentSaveData data)
    {
        currentTournaments.RemoveAll(t => t.tournament.name == data.tournament.name);
        currentTournaments.Add(data);
    }

    public static void DeleteAllTournaments()
    {
        currentTournaments.Clear();
    }

    /// <summary>
    /// Removes the saved tournament at that place in currentTournaments.
    /// </summary>
    public static void DeleteTournament(int id)
    {
        currentTournaments.RemoveAt(id);
    }

    /// <summary>
    /// Removes the saved scenario of that name.
    /// </summary>
    public static void DeleteSequenceMatches(string id)
    {
        currentSequenceMatches.RemoveAll(s => s.name == id);
    }

    /// <summary>
    /// Does nothing unless condition holds. Otherwise raises the achievement's completion in ach
    /// (1 or more, e.g. 100, is complete; ach is null only while the first one is made) and reports
    /// it to Google Play as a percentage (0.5 gives 50), which calls back with success.
    /// </summary>
    public static void SetAchievement(bool condition, string id, double completion, Action<bool> callback)
    {
        if (!condition)
            return;
        if (ach != null)
            ach.SetAchievement(id, completion);
        PlayGamesPlatform.Instance.ReportProgress(id, Math.Min(completion, 1) * 100, callback);
    }

    /// <summary>
    /// Reports the score to the leaderboard when condition holds.
    /// </summary>
    public static void SetLeaderboard(bool condition, long score, string id, Action<bool> callback)
    {
        if (condition)
            PlayGamesPlatform.Instance.ReportScore(score, id, string.Empty, callback);
    }
}

/// <summary>
/// The player's batting records; "Cricketer" fields hold roster indexes, "Team" fields team IDs.
/// </summary>
[Serializable]
public class PlayerStats
{
    public int overallRuns, overallFours, overallSixes, ducks, fifties, centuries;
    public int fastestFifty, fastestFiftyCricketer, fastestCentury, fastestCenturyCricketer;
    public int highestScore, highestScoreBalls, highestScoreCricketer;
    public int biggestBoundaryStreak, biggestBoundaryStreakCricketer;
    public int highestScore_WorldT202016, highestScoreBalls_WorldT202016, highestScoreCricketer_WorldT202016, highestScoreTeam_WorldT202016;
    public int highestScore_IPL2016, highestScoreBalls_IPL2016, highestScoreCricketer_IPL2016, highestScoreTeam_IPL2016;
}

/// <summary>
/// Every XP entry earned, oldest first.
/// </summary>
[Serializable]
public class Xperience
{
    public List<XPAccumulate> xp = new List<XPAccumulate>();

    public int GetXP()
    {
        int total = 0;
        foreach (XPAccumulate x in xp)
            total += x.amount;
        return total;
    }

    /// <summary>
    /// The CR of the entries of the latest match, the one of the last entry; 0 with no entries.
    /// </summary>
    public int GetLastMatchCR()
    {
        int total = 0;
        foreach (XPAccumulate x in xp)
            if (x.matchUnique == xp[xp.Count - 1].matchUnique)
                total += x.crReward;
        return total;
    }
}

/// <summary>
/// XP (and CR) earned in a match for a reason, e.g. 10 XP and 5 CR for "Half-century".
/// </summary>
[Serializable]
public class XPAccumulate
{
    public int amount;
    public string reason;
    public string matchUnique;
    public int crReward;

    public XPAccumulate(int amount, string reason, string matchUnique, int crReward)
    {
        this.amount = amount;
        this.reason = reason;
        this.matchUnique = matchUnique;
        this.crReward = crReward;
    }
}

[Serializable]
public class LevelXP
{
    public int level;
    public int xp;

    public LevelXP(int level, int xp)
    {
        this.level = level;
        this.xp = xp;
    }
}

/// <summary>
/// A trophy won; the achievements count them.
/// </summary>
[Serializable]
public class Trophy
{
}

/// <summary>
/// A code that gives CR once (UnlockCodeManager).
/// </summary>
[Serializable]
public class UnlockCode
{
    public string code;
    public int credits;
}

/// <summary>
/// One achievement with its completion, 0 to 1.
/// </summary>
[Serializable]
public class AchievementInfo
{
    public string GPGID;
    public string achievementName;
    public string description;
    public double completion;

    public AchievementInfo(string GPGID, string achievementName, string description, double completion)
    {
        this.GPGID = GPGID;
        this.achievementName = achievementName;
        this.description = description;
        this.completion = completion;
    }
}
