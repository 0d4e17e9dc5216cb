using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every team by ID, filled by SetupMasterTeamList from the scene's MasterTeamList.
/// </summary>
public static class MasterList
{
    public static Dictionary<int, Team> teamDatabase;
    public static Dictionary<int, TournamentPool> tournamentDatabase;
    public static MasterTeamList masterList;

    /// <summary>
    /// Null for an ID no league holds.
    /// </summary>
    public static Team GetTeam(int id)
    {
        Team t;
        teamDatabase.TryGetValue(id, out t);
        return t;
    }
}

/// <summary>
/// The scene's leagues; "Campaign" holds the teams a new career can start with.
/// </summary>
public class MasterTeamList : MonoBehaviour
{
    public List<League> leagues = new List<League>();

    /// <summary>
    /// Null when no league has that name.
    /// </summary>
    public League GetLeagueFromName(string name)
    {
        return leagues.Find(l => l.name == name);
    }
}

/// <summary>
/// A named group of the scene's Team objects.
/// </summary>
[Serializable]
public class League
{
    public string name;
    public List<Team> teams = new List<Team>();
}
