/*
 * Picks the chasing and defending teams for a match once the master team list is ready. Start runs
 * TrySetup at once if SetupMasterTeamList.isSetup is already true; otherwise Update polls that
 * flag and runs TrySetup a single time. TrySetup chooses its source by
 * PlayerData.currentTournamentType. For Tournament it uses MatchData.match, a pool built from
 * importPool, the saved tournament's current match, or the campaign teams. For Sequence it uses
 * the sequence's last played match. IncreaseIndex and the toggle methods cycle the two sides
 * through pool, and Trigger copies the resulting match into MatchData.match.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// Takes team pool list of given team index. 
/// Waits for MasterTeamList.
/// 3 possible setups: 
/// Premade: Via Debug, pool does not exist. D0, wait, start game.
/// System: Via Match. Set Debug, wait, start game.
/// Tournament: Via Match. Set Debug. Wait. Tournament
/// </summary>
public class SetTeamsForMatch : MonoBehaviour {

    /// <summary>
    /// Teams turned into pool only when the import branch of TrySetup is taken and this list is not
    /// empty.
    /// </summary>
    public List<Team> importPool;
    /// <summary>
    /// Candidates indexed by teamIndex; IncreaseIndex and LoadTeam read from it.
    /// </summary>
    public List<TournamentTeam> pool;
    public TournamentTeam chasing, defending;
    /// <summary>
    /// Set at the end of every TrySetup call, even when no branch found any teams.
    /// </summary>
    public bool hasLoaded;

    /// <summary>
    /// When true, the MatchData.match branch and the saved-data branch are both skipped, so the
    /// import pool or the campaign teams are used instead.
    /// </summary>
    public bool setTeamsOurselves;

	/// <summary>
	/// Slot 0 holds the chasing team's index into pool and slot 1 the defending team's.
	/// </summary>
	public int[] teamIndex = { 0, 1 };
    /// <summary>
    /// Set by Start when the master list is not yet built, so that Update can finish the setup
    /// later.
    /// </summary>
    private bool waitTilMasterListReady;

	// Use this for initialization
	public void Start () {
        if (SetupMasterTeamList.isSetup)
        {
            TrySetup();
        }
        else
        {
            waitTilMasterListReady = true;
        }
	}
    void Update()
    {
        // Cleared before TrySetup so the setup runs at most once per request, once the list is in.
        if (waitTilMasterListReady && SetupMasterTeamList.isSetup){
            waitTilMasterListReady = false;
            TrySetup();
        }
    }

    /// <summary>
    /// Fall back so if player starts at Game.unity, can set up teams from debug
    /// </summary>
    public void TrySetup()
    {
        //if Tournament
        if (PlayerData.currentTournamentType == PlayerData.TournamentType.Tournament)
        {
            //Testing from Game.unity
            if ((TournamentData.saveData == null || TournamentData.saveData.tournament == null) && MatchData.match != null && !setTeamsOurselves)
            {
                // Reached only when there is no saved tournament but a match is already in
                // MatchData, for example when the Game scene is started directly.
                Debug.Log("Tournament Data loading! It's " + MatchData.match.chasing + " vs " + MatchData.match.defending);
                chasing = MatchData.match.chasing;
                defending = MatchData.match.defending;
            }
            else if (importPool.Count > 0 && (TournamentData.saveData == null || setTeamsOurselves))
            {
                Debug.LogWarning("MISSING Tournament Data! Probably running 'Game' directly in debug or for first time");

                // A fresh pool is built from importPool on each call, so earlier pool contents are
                // dropped.
                pool = new List<TournamentTeam>();

                foreach (Team t in importPool)
                {

                    pool.Add(new TournamentTeam(t));
                }
                // Teams already assigned, for example in the inspector, are replaced with pool[0]
                // and pool[1] and reloaded from the master list.
                if (chasing != null) LoadTeam(true, 0);
                if (defending != null) LoadTeam(false, 1);

                // Outside debug mode the teams are pushed to MatchData.match right away.
                if(!MatchData.debug)Trigger();
            }
            else
            {
                if (TournamentData.saveData.hasSetData && !setTeamsOurselves)
                {
                    Debug.Log("Tournament Data loading! It's " + TournamentData.saveData.GetCurrentMatch().chasing + " vs " + TournamentData.saveData.GetCurrentMatch().defending);

                    pool = TournamentData.saveData.GetMatchTeams();

                    chasing = TournamentData.saveData.GetCurrentMatch().chasing;
                    defending = TournamentData.saveData.GetCurrentMatch().defending;


                    // Finds the pool positions of the current match's teams; for example, chasing
                    // at pool[2] and defending at pool[0] give teamIndex {2, 0}. A team that is
                    // not found leaves its slot unchanged.
                    for (int i = 0; i < pool.Count; i++)
                    {
                        if (pool[i].team.ID == chasing.team.ID)
                        {
                            teamIndex[0] = i;
                        }
                        else if (pool[i].team.ID == defending.team.ID)
                        {
                            teamIndex[1] = i;
                        }
                    }
                }
                else
                {
                    if (AS.Campaign.myTeam != null && AS.Campaign.theirTeam != null)
                    {
                        chasing = AS.Campaign.myTeam;
                        defending = AS.Campaign.theirTeam;
                    }
                    else
                    {
                        Debug.LogWarning("Warning!: This shouldn't happen!~ No Tournament pool data, no preset debug data!");
                    }
                }
            }
        }
        else if (PlayerData.currentTournamentType == PlayerData.TournamentType.Sequence)
        {
            if (SeqData.sequence != null)
            {            
                if (SeqData.sequence.LastPlayedMatch() != null)
                {
                    Debug.Log("Tournament Data loading!: Loaded from Scenario data match: " + SeqData.sequence.LastPlayedMatch().ToString());
                    chasing = SeqData.sequence.LastPlayedMatch().chasing;
                    defending = SeqData.sequence.LastPlayedMatch().defending;
                }

            }
            else
            {
                Debug.LogWarning("Warning!: This shouldn't happen!~ No Sequence data, no preset debug data!");
            }
        }


        hasLoaded = true;
    }
    /// <summary>
    /// Records the index, takes that pool entry as the side, and reloads the master list's team
    /// with the same ID.
    /// </summary>
    void LoadTeam(bool isChase, int index)
    {
        if (isChase)
        {
            teamIndex[0] = index;
            chasing = pool[index];
            MasterList.GetTeam(chasing.team.ID).Load(false);
        }
        else
        {
            teamIndex[1] = index;
            defending = pool[index];
            MasterList.GetTeam(defending.team.ID).Load(false);
        }
    }

    /// <summary>
    /// Adds amount to the side's index and wraps it by pool.Count, then steps past the other side's
    /// index. Example: with 3 teams, teamIndex {0, 1} and a chasing step of 1, the new index 1
    /// clashes with defending, so it moves on to 2, giving {2, 1}.
    /// </summary>
    public void IncreaseIndex(bool isChase, int amount)
    {
        Debug.Log(pool.Count + " teams available");

        int index = 0;
        int other = 1;

        if(!isChase)
        {
            index = 1;
            other = 0;
        }
        
        int newIndex = teamIndex[index];

        newIndex += (amount);
        newIndex %= pool.Count;

        // Keeps both sides from ever holding the same pool slot.
        while (newIndex == teamIndex[other])
        {
            newIndex++;
            newIndex %= pool.Count;
        }

        teamIndex[index] = newIndex;
        LoadTeam(isChase, teamIndex[index]);
    }

    public void ToggleIndex_Chasing()
    {
        IncreaseIndex(true, 1);
    }

    public void ToggleIndex_Defending()
    {
        IncreaseIndex(false, 1);
    }

    public void Trigger()
    {
        if (PlayerData.currentTournamentType == PlayerData.TournamentType.Tournament)
        {
            if(TournamentData.saveData != null && TournamentData.saveData.tournament != null && MatchData.match != null)
            {
                Debug.LogWarning(MatchData.match.ToString());
                // For tournaments the saved current match's sides overwrite MatchData.match's
                // sides, whatever was chosen through the pool.
                MatchData.match.chasing = TournamentData.saveData.GetCurrentMatch().chasing;
                MatchData.match.defending = TournamentData.saveData.GetCurrentMatch().defending;
                Debug.Log("Set Tournament chosen teams: " + TournamentData.saveData.GetCurrentMatch().ToString());
                    

            }
        }
        else if (PlayerData.currentTournamentType == PlayerData.TournamentType.Sequence)
        {
            if (SeqData.sequence != null)
            {
                // For sequences MatchData.match is replaced by the sequence's last played match
                // object.
                MatchData.match = SeqData.sequence.LastPlayedMatch();
                Debug.Log("Set Sequence chosen teams: " + SeqData.sequence.LastPlayedMatch().ToString());
                
            }


        }
    }
}
