/*
 * Builds the static team lookup when TeamsData raises OnLoadedData, and listens only while this
 * component is enabled. SetupMasterList does its work only when teamDatabase is null or empty. It
 * loads every team of every league in masterList, keys them by info.ID and keeps the first team
 * for any duplicate ID. It then makes sure TournamentData.saveData exists and sets isSetup, which
 * SetTeamsForMatch waits on.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Stores a list of all teams, making them ID/index accessible
/// </summary>
public class SetupMasterTeamList : MonoBehaviour {
    public MasterTeamList masterList;

    /// <summary>
    /// Static, so it is shared by every instance and no shown code resets it.
    /// </summary>
    public static bool isSetup = false;

    void OnEnable()
    {
        TeamsData.OnLoadedData += SetupMasterList;
    }
    void OnDisable()
    {
        TeamsData.OnLoadedData -= SetupMasterList;
    }
	
	void SetupMasterList()
    {
        if (MasterList.teamDatabase == null || MasterList.teamDatabase.Count == 0)
        {
            MasterList.teamDatabase = new Dictionary<int, Team>();
            // tournamentDatabase is recreated empty whenever the team database is rebuilt.
            MasterList.tournamentDatabase = new Dictionary<int, TournamentPool>();
            MasterList.masterList = masterList;
            foreach (League l in MasterList.masterList.leagues)
            {
                foreach (Team t in l.teams)
                {
                    t.Load(false);
                    if (!MasterList.teamDatabase.ContainsKey(t.info.ID))
                    {
                        MasterList.teamDatabase.Add(t.info.ID, t);
                    }
                }
            }
            if (TournamentData.saveData == null)
            {
                TournamentData.saveData = new TournamentSaveData();
            }


            Debug.Log("SETUP MASTER LIST");

            isSetup = true;
        }
    }
}
