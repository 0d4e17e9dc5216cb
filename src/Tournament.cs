using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A side in a tournament or match; team is the side's TeamInfo.
/// </summary>
[System.Serializable]
public class TournamentTeam
{
    public TeamInfo team;

    public TournamentTeam(Team t)
    {
        team = t.info;
    }

    public override string ToString()
    {
        return team.name;
    }
}

/// <summary>
/// The tournament in play.
/// </summary>
public static class TournamentData
{
    public static TournamentSaveData saveData;
}

/// <summary>
/// A tournament and the position of its current match (group and match index).
/// </summary>
[System.Serializable]
public class TournamentSaveData
{
    public TournamentPool tournament;
    public int currentGroup, currentMatch;
    public bool hasSetData;

    /// <summary>
    /// Null while there is no tournament.
    /// </summary>
    public Match GetCurrentMatch()
    {
        return tournament == null ? null : tournament.groups[currentGroup].matches[currentMatch];
    }

    /// <summary>
    /// The two sides of the current match when the tournament chooses from the next match only, else
    /// every side in it.
    /// </summary>
    public List<TournamentTeam> GetMatchTeams()
    {
        if (tournament.chooseTeamsFromNextMatchOnly)
        {
            return new List<TournamentTeam> { GetCurrentMatch().chasing, GetCurrentMatch().defending };
        }
        return new List<TournamentTeam>(tournament.teams);
    }

    public TournamentTeam GetMyTeam()
    {
        return tournament.GetMyTeam();
    }

    /// <summary>
    /// Starts a tournament from a copy of the pool. Every group that lists teams plays round robin,
    /// each pair matchesAgainstEachTeamInGroup times with chasing and defending taking turns; groups
    /// without teams are the knockout stages that follow, made by ProcessKnockoutStages.
    /// </summary>
    public void SetData(TournamentPool pool)
    {
        tournament = ObjectCopier.Clone(pool);
        tournament.teams = new List<TournamentTeam>();
        foreach (Group g in tournament.groups)
        {
            g.matches = new List<Match>();
            List<TournamentTeam> teams = g.teamIDs.Select(id => new TournamentTeam(MasterList.GetTeam(id))).ToList();
            tournament.teams.AddRange(teams);
            for (int k = 0; k < tournament.matchesAgainstEachTeamInGroup; k++)
            {
                for (int i = 0; i < teams.Count; i++)
                {
                    for (int j = i + 1; j < teams.Count; j++)
                    {
                        g.matches.Add(k % 2 == 0 ? NewMatch(teams[i], teams[j]) : NewMatch(teams[j], teams[i]));
                    }
                }
            }
        }
        currentGroup = 0;
        currentMatch = 0;
        hasSetData = true;
    }

    /// <summary>
    /// Moves to the next match: the next in the group, else the first of the next group once it has
    /// matches. Stays on the last one.
    /// </summary>
    public void MatchFinished()
    {
        if (tournament == null)
        {
            return;
        }
        if (currentMatch + 1 < tournament.groups[currentGroup].matches.Count)
        {
            currentMatch++;
        }
        else if (currentGroup + 1 < tournament.groups.Count && tournament.groups[currentGroup + 1].matches.Count > 0)
        {
            currentGroup++;
            currentMatch = 0;
        }
    }

    /// <summary>
    /// Once every match so far is complete, makes the next knockout stage and moves to its first
    /// match, or after the last group names the winner and moves back to the player's last match;
    /// either returns false. Returns true when there was nothing to do: matches still to play, or the
    /// winner named before, which marks the tournament complete.
    /// Into a knockout stage go the best qualifiersFromGroup sides of each round-robin group (first of
    /// one group against last qualifier of the other, e.g. A1-B2, B1-A2), or the winners of the stage
    /// before in pairs (1-2, 3-4).
    /// </summary>
    public bool ProcessKnockoutStages()
    {
        List<Group> groups = tournament.groups;
        if (groups.Any(g => g.matches.Any(m => !m.isMatchComplete)))
        {
            return true;
        }
        int next = groups.FindIndex(g => g.matches.Count == 0);
        if (next > 0)
        {
            List<TournamentTeam> q = Qualifiers(next);
            bool fromKnockout = groups[next - 1].teamIDs.Count == 0;
            for (int i = 0; i < q.Count / 2; i++)
            {
                groups[next].matches.Add(NewMatch(q[fromKnockout ? 2 * i : i], q[fromKnockout ? 2 * i + 1 : q.Count - 1 - i]));
            }
            currentGroup = next;
            currentMatch = 0;
            return false;
        }
        if (tournament.tournamentWinner == null || tournament.tournamentWinner.team == null)
        {
            tournament.tournamentWinner = Qualifiers(groups.Count)[0];
            for (int g = 0; g < groups.Count; g++)
            {
                for (int m = 0; m < groups[g].matches.Count; m++)
                {
                    if (groups[g].matches[m].chasing == GetMyTeam() || groups[g].matches[m].defending == GetMyTeam())
                    {
                        currentGroup = g;
                        currentMatch = m;
                    }
                }
            }
            return false;
        }
        tournament.tournamentComplete = true;
        return true;
    }

    /// <summary>
    /// The sides that go on from the stages before this group, best first.
    /// </summary>
    List<TournamentTeam> Qualifiers(int group)
    {
        Group last = tournament.groups[group - 1];
        if (last.teamIDs.Count == 0)
        {
            return last.matches.Select(m => Winner(m)).ToList();
        }
        // Round-robin tables: most wins first, ties in the group's order.
        List<List<TournamentTeam>> tables = tournament.groups.Take(group).Where(g => g.teamIDs.Count > 0).Select(g =>
            g.teamIDs.Select(id => tournament.teams.Find(t => t.team.ID == id)).OrderByDescending(t => g.matches.Count(m => Winner(m) == t)).ToList()).ToList();
        List<TournamentTeam> q = new List<TournamentTeam>();
        for (int r = 0; r < tournament.qualifiersFromGroup; r++)
        {
            q.AddRange(tables.Where(t => r < t.Count).Select(t => t[r]));
        }
        return q;
    }

    static TournamentTeam Winner(Match m)
    {
        return m.outcome == Match.MatchOutcome.Chasing ? m.chasing : m.defending;
    }

    Match NewMatch(TournamentTeam chasing, TournamentTeam defending)
    {
        return new Match { chasing = chasing, defending = defending, tournamentName = tournament.name, difficulty = tournament.difficulty, overs = tournament.overs };
    }
}

/// <summary>
/// A tournament's set-up (from a TournamentStub) and, once started, its groups, sides and result.
/// </summary>
[System.Serializable]
public class TournamentPool
{
    public string name = string.Empty;
    public List<Group> groups = new List<Group>();
    public List<TournamentTeam> teams = new List<TournamentTeam>();
    public bool chooseTeamsFromNextMatchOnly;
    public int matchesAgainstEachTeamInGroup = 1;
    public TeamInfo myTeam;
    public int qualifiersFromGroup = 2;
    public Match.DifficultyMode difficulty;
    public bool difficultyChangeable, difficultyUnchangeable;
    public int overs = 10;
    public bool oversChangeable;
    public TournamentTeam tournamentWinner;
    public bool tournamentComplete;

    /// <summary>
    /// The tournament's side of the player's team.
    /// </summary>
    public TournamentTeam GetMyTeam()
    {
        return teams.Find(t => t.team.ID == myTeam.ID);
    }
}

/// <summary>
/// A stage of a tournament: a round-robin group of teamIDs, or a knockout stage without teams
/// (the last named "Final").
/// </summary>
[System.Serializable]
public class Group
{
    public string name = string.Empty;
    public List<int> teamIDs = new List<int>();
    public List<Match> matches = new List<Match>();
}
