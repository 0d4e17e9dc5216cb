using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Chooses the player's team for the stub's tournament among the teams of its groups; teamIndex is
/// the chosen team's ID.
/// </summary>
public class ChoosePlayerTeam : MonoBehaviour
{
    public int teamIndex = -1;
    public TournamentStub stub;
    public TeamChooseDisplay display;

    void Start()
    {
        // Without a saved choice the first team is shown.
        if (stub.pool.myTeam != null) SetTeam(stub.pool.myTeam.ID);
        else IncreaseIndex(1);
    }

    /// <summary>
    /// Moves through the tournament's teams by amount, wrapping.
    /// </summary>
    public void IncreaseIndex(int amount)
    {
        List<int> ids = stub.pool.groups.SelectMany(g => g.teamIDs).ToList();
        SetIndex(ids[((ids.IndexOf(teamIndex) + amount) % ids.Count + ids.Count) % ids.Count]);
    }

    public void SetIndex(int ID)
    {
        SetTeam(ID);
    }

    /// <summary>
    /// Makes the team with this ID the player's team and shows it.
    /// </summary>
    public void SetTeam(int ID)
    {
        teamIndex = ID;
        Team team = MasterList.GetTeam(ID);
        stub.pool.myTeam = team.info;
        if (display)
        {
            display.team = team;
        }
    }
}
