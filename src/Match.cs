using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One match: the defending side sets a target and the chasing side goes after it, so a win of
/// the chasing side is MatchOutcome.Chasing.
/// </summary>
[System.Serializable]
public class Match
{
    /// <summary>Amateur, Professional and Legend are 0, 1 and 2, as the difficulty prefs store them.</summary>
    public enum DifficultyMode { Amateur, Professional, Legend, Easy }
    public enum MatchOutcome { None, Chasing, Defending }

    public MatchOutcome outcome;
    public string tournamentName = string.Empty;
    public DifficultyMode difficulty;
    public int overs = 10;
    public TournamentTeam chasing, defending;
    public bool isMatchStarted, isMatchComplete;
    public List<XPAccumulate> accumulatedXP = new List<XPAccumulate>();
    public bool setDifficultyUnchangeable, oversUnchangeable;
    public Inning inning;

    /// <summary>
    /// The chasing side's innings, made with a batter for each of its first eleven on first use.
    /// </summary>
    public Inning GetInning()
    {
        if (inning == null || inning.teamBatting.ID != chasing.team.ID)
        {
            inning = new Inning(chasing.team);
        }
        return inning;
    }

    /// <summary>
    /// Plays the match out ball by ball from the two sides' ratings: without a target the defending
    /// side bats first to set one, then the chase goes on from where it stands (through the batters'
    /// own methods with the referee of the match scene, when given). Then finishes it.
    /// </summary>
    public void AutoplayMatch(MatchReferee referee = null)
    {
        Inning i = GetInning();
        if (i.target == 0)
        {
            BattingStats first = new BattingStats(defending.team);
            first.Autoplay(chasing.team, overs * 6, int.MaxValue);
            i.target = first.CalculateTotalScore() + 1;
        }
        i.chasingStats.Autoplay(defending.team, overs * 6, i.target, referee);
        outcome = i.chasingStats.CalculateTotalScore() >= i.target ? MatchOutcome.Chasing : MatchOutcome.Defending;
        isMatchStarted = true;
        FinishMatch();
    }

    /// <summary>
    /// Marks the match complete. The player's match (MatchData.match) adds XP for its result and hands
    /// all its XP to the player's list, under the match's unique id.
    /// </summary>
    public void FinishMatch()
    {
        isMatchComplete = true;
        if (this != MatchData.match)
        {
            return;
        }
        bool won = outcome == MatchOutcome.Chasing;
        string unique = accumulatedXP.Count > 0 ? accumulatedXP[0].matchUnique : System.DateTime.Now.Ticks.ToString();
        accumulatedXP.Add(new XPAccumulate(won ? 25 : 10, won ? "Match won" : "Match played", unique, won ? 10 : 5));
        PlayerData.xpa.xp.AddRange(accumulatedXP);
        accumulatedXP.Clear();
    }

    public override string ToString()
    {
        // For example "India vs Australia (India won)".
        return chasing + " vs " + defending + (isMatchComplete ? " (" + (outcome == MatchOutcome.Chasing ? chasing : defending) + " won)" : string.Empty);
    }
}
