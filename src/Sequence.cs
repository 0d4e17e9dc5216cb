using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The scenario sequence in play.
/// </summary>
public static class SeqData
{
    public static SequenceMatchesData sequence;
}

/// <summary>
/// A scenario: matches played in order, each with star goals.
/// </summary>
[System.Serializable]
public class SequenceMatchesData
{
    public string name = string.Empty;
    public List<StarredMatch> matches = new List<StarredMatch>();
    public int currentMatch;
    public int starsEarned;

    /// <summary>
    /// The match being (or last) played.
    /// </summary>
    public Match LastPlayedMatch()
    {
        return GetCurrentMatch().match;
    }

    public StarredMatch GetCurrentMatch()
    {
        return matches[currentMatch];
    }

    /// <summary>
    /// Counts the stars of all matches; a match that earned a star moves the sequence on.
    /// </summary>
    public void MatchFinished()
    {
        starsEarned = matches.Sum(m => m.CountStarsGoals());
        if (GetCurrentMatch().CountStarsGoals() > 0 && currentMatch < matches.Count - 1)
        {
            currentMatch++;
        }
    }
}

/// <summary>
/// A scenario match and its goals, a star each.
/// </summary>
[System.Serializable]
public class StarredMatch
{
    public Match match;
    public List<StarGoal> goals = new List<StarGoal>();

    public int CountStarsGoals()
    {
        return goals.Count(g => g.isComplete);
    }
}

/// <summary>
/// A goal of a won match: targetValue to reach (at most that for wickets lost and balls taken, at
/// least that otherwise); secondaryValue is the cricketer id of the player goals. Once complete,
/// stays complete.
/// </summary>
[System.Serializable]
public class StarGoal
{
    public Condition.ConditionType type;
    public int targetValue;
    public int secondaryValue;
    public bool isComplete;

    public void CheckGoalComplete(int value)
    {
        bool atMost = type == Condition.ConditionType.WicketsLost || type == Condition.ConditionType.BallsTaken;
        isComplete |= atMost ? value <= targetValue : value >= targetValue;
    }
}

public static class Condition
{
    public enum ConditionType { BallsLeft, WicketsLost, BallsTaken, PlayerBalls, PlayerScore, ChaseTarget }
}
